// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Builder
{
    public class UaNodeSetBuilderFactory
    {
        /// <summary>A builder of a nodeset (args: the name, the filter id, the first new numeric id[, ...]).</summary>
        public static dynamic Create(params object[] args) => new UaNodeSetBuilder(System.Convert.ToString(args[0]), args.Length > 1 ? System.Convert.ToString(args[1]) : null, args.Length > 2 ? System.Convert.ToUInt32(args[2]) : 1u);
    }
}
