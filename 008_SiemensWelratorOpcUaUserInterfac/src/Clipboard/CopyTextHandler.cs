namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    /// Handler for copy text use cases.
    /// </summary>
    internal class CopyTextHandler : CopyTextStandard
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CopyTextHandler"/> class.
        /// </summary>
        public CopyTextHandler()
        {
        }
    }
}
