using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
  /// <summary>
  /// This is an interface for changing data. Every data view that changes values should implement this interface.
  /// The data view registers as <see cref="IChangeable"/> observer. As soon as a value did change, it should notify the registered <see cref="IChangeableObserver"/> objects.
  /// </summary>
  internal interface IChangeable
  {
    /// <summary>
    /// register to an <see cref="IPropertyAdapter"/> change
    /// </summary>
    /// <param name="key">
    /// the key to address the data view
    /// in our current implementation:
    /// each instance, i.e. each tab page has a unique key, the adapters registration key
    /// </param>
    /// <param name="prop">the adapter that notifies a value change</param>
    void Register(string key, IPropertyAdapter prop);

    /// <summary>
    /// deregister from a adapter update
    /// </summary>
    /// <param name="key">the key</param>
    /// <param name="prop">the adapter</param>
    void Deregister(string key, IPropertyAdapter prop);
  }
}
