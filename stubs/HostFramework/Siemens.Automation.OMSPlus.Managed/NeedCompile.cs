// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>An object the download has compiled first, with the id of the compile that handles it.</summary>
    public class NeedCompile
    {
        public NeedCompile()
        {
        }

        /// <summary>(object to compile[, compile id])</summary>
        public NeedCompile(params object[] args)
        {
            ObjectToCompile = args != null && args.Length > 0 ? args[0] : null;
            CompileId = args != null && args.Length > 1 ? args[1] as string : null;
        }

        public dynamic ObjectToCompile { get; set; }

        public string CompileId { get; set; }
    }
}
