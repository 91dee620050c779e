namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    /// <summary>
    /// Currently, only the control Id is transferred.
    /// </summary>
    class OpcUaSelectionInfo : IOpcUaSelectionInfo
    {

        /// <summary>
        /// Control ID, which is used for the context sensitive online help.
        /// </summary>
        public string ControlId { get; set; }

        /// <summary>
        /// Creates an object with all UI information.
        /// </summary>
        /// <param name="controlId"></param>
        public OpcUaSelectionInfo(
            string controlId
           )
        {
            // The id is stored as given with no check, and the public setter lets it be replaced
            // after construction.
            ControlId = controlId;
        }
    }
}
