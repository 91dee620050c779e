namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl {

  /// <summary>
  /// Selection info passed to property view pages; ControlId names the control that holds the
  /// selection.
  /// </summary>
  internal interface IOpcUaSelectionInfo {

    /// <summary>
    ///   Gets the control id.
    /// </summary>
    string ControlId { get; set; }
  }
}
