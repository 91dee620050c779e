namespace Siemens.Welrator.OpcUa.BusinessLogic.Grid
{
    /// <summary>
    /// INamespaceObject provides the interface to the NamespaceObject, which is passed to the UI.
    /// </summary>
    public interface INamespaceObject
    {
        /// <summary>
        /// The NamespaceUri is used as reference key to cross information provided through other Simatic extension XMLs
        /// </summary>
        string NamespaceUri { get; set; }

        /// <summary>
        /// The version number of installed companion specification
        /// </summary>
        string AvailableVersion { get; set; }

        /// <summary>
        /// The minimum version number of required companion specification
        /// </summary>
        string RequiredVersion { get; set; }

        /// <summary>
        /// The supplier for that companion specification
        /// </summary>
        string Source { get; set; }

        /// <summary>
        /// The sub type in which the namespace is available
        /// </summary>
        string SubType { get; set; }

        /// <summary>
        /// Derived flags with no setters; their values follow from the version and source
        /// properties above.
        /// </summary>
        bool IsNotDefined { get; }

        /// <summary>
        /// Compares AvailableVersion with RequiredVersion; both are strings, so the comparison is
        /// done by the implementation.
        /// </summary>
        bool IsAvailableVersionCompatible { get; }
    }
}
