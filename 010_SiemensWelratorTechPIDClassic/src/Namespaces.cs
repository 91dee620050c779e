// Namespaces that files of this assembly import without using a type of them; declared here so the
// imports resolve.
namespace Siemens.Welrator.Tech.PIDClassic.CB { }
namespace Siemens.Welrator.Tech.PIDClassic.Core.PID.FB.Data { }
namespace Siemens.Welrator.Tech.PIDClassic.Core.PID.FB.PIDClassicParser { }
namespace Siemens.Welrator.Tech.PIDClassic.Core.PID.FB.Property { }
namespace Siemens.Welrator.Tech.PIDClassic.Core.PID.Utils { }
namespace Siemens.Welrator.Tech.PIDClassic.FB.Commissioning { }
namespace Siemens.Welrator.Tech.PIDClassic.SharedComponents { }
namespace Siemens.Welrator.Tech.PIDClassic.Utilities { }
namespace Siemens.Welrator.Tech.FB.PID.Basic { }
namespace Siemens.Welrator.Tech.Mode.Base { }
namespace Siemens.Welrator.Tech.Pcs.MainObjCtrs.FrameAppCfg { }
