namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
  /// <summary>
  /// Retrieve the default value
  /// Can be completed by an init value setter
  /// </summary>
  internal interface IInitialValue
  {
    /// <summary>
    /// Gets the initial value.
    /// </summary>
    /// <value>The initial value.</value>
    object InitialValue
    {
      // The default value to use before a value is set.
      get;
    }
  }
}
