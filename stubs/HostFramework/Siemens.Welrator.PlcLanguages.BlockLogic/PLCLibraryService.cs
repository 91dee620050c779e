// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.PLInternal;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// The library of block types of the controllers (DLC id "BlockLogic.PLCLibraryService"): a controller offers a
    /// type when it holds the attribute "Library.&lt;type id&gt;", whose value is the version shown for it (for example "V1.0").
    /// </summary>
    public class PLCLibraryService : IDlc, IPLCLibraryService, IPLCLibraryServiceInternal
    {
        public const string DlcId = "BlockLogic.PLCLibraryService";

        public object FindPlcType(object typeObjectId, ICoreObject target)
        {
            return GetDisplayVersion(typeObjectId, target);
        }

        public string GetDisplayVersion(object typeObjectId, ICoreObject target)
        {
            return typeObjectId == null ? null : (target as CoreObject)?.GetAttribute("Library." + typeObjectId) as string;
        }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    }
}
