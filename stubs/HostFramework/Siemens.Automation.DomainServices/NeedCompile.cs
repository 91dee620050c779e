// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    public class NeedCompile
    {
        public NeedCompile(ICoreObject objectToCompile, string compileType)
        {
            ObjectToCompile = objectToCompile;
            CompileType = compileType;
            CompileId = compileType;
        }

        public ICoreObject ObjectToCompile { get; }

        public string CompileType { get; }

        public NeedCompile()
        {
        }

        /// <summary>(object to compile[, compile id])</summary>
        public NeedCompile(params object[] args)
        {
            ObjectToCompile = args != null && args.Length > 0 ? args[0] as ICoreObject : null;
            CompileId = args != null && args.Length > 1 ? args[1] as string : null;
        }

        public string CompileId { get; set; }
    }
}
