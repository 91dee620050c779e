namespace Siemens.Welrator.OpcUa.UserInterface.Views
{
    /// <summary>
    /// Type of the views for which a DragDropWrapper had been created
    /// </summary>
    internal enum ViewType
    {
        /// <summary>
        /// Declares OpcUa Reader/Writer View
        /// </summary>
        ReaderWriter,

        /// <summary>
        /// Declares ServerInterface View
        /// </summary>
        Interface,

        /// <summary>
        /// Declares ServerConfigurator View
        /// </summary>
        Tree,

        /// <summary>
        /// Declares all kind of views
        /// </summary>
        All,

        /// <summary>
        /// The default value. Nothing is declared
        /// </summary>
        None,

        ReaderWriterMethod = ReaderWriter
    }
}
