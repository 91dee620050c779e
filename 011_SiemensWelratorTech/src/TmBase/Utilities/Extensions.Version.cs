namespace Siemens.Welrator.Tech.TmBase.Utilities
{
    using Siemens.Automation.ObjectFrame;
    using Siemens.Welrator.Tech.TmBase.Spl;

    public static partial class Extensions
    {
        /// <summary>
        /// The major version of the block's header, e.g. 3 for "3.1".
        /// </summary>
        internal static int GetMajorVersion(this ICoreObject coreObject)
        {
            return TfBlock.GetMajorVersion(coreObject);
        }
    }
}
