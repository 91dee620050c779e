#region Using directives


#endregion

namespace Siemens.Welrator.Tech.TmBase.DataBinding
{
  /// <summary>
  /// <para>Interface to support observing value changes</para>
  /// </summary>
  public interface IValueChangeObserver
  {
    /// <summary>
    /// Invalidate controller changes for dependency handling
    /// </summary>
    void Invalidate();
  }
}
