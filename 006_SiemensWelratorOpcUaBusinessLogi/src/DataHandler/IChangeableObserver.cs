using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
  /// <summary>
  /// This Interface declares the behavior of a <see cref="IChangeableObserver"/>.
  /// </summary>
  internal interface IChangeableObserver
  {
    /// <summary>
    /// Hands over the changeable this observer belongs to, before changes are reported.
    /// </summary>
    void SetChangeable(IChangeable changeable);

    /// <summary>
    /// method that will be called as soon as a value did change to the property adapter
    /// </summary>
    /// <param name="name">the name of the property adapter</param>
    /// <param name="args">the delta of the change</param>
    void OnValueChanged(string name, PropertyAdapterUpdateEventArgs args);
  }
}
