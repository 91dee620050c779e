using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.TmBase.Spl;

namespace Siemens.Welrator.Tech.Framework.SPL
{
  /// <summary>
  /// Reads and writes the members of a technology object's data block by name.
  /// </summary>
  public class SplModelPropertyProvider
  {
    private readonly TfBlock m_Block;

    public SplModelPropertyProvider(ICoreObject coreObject)
    {
      CoreObject = coreObject;
      m_Block = new TfBlock(coreObject);
    }

    public ICoreObject CoreObject { get; }

    public object GetValue(string memberName)
    {
      return m_Block.GetProperty(memberName).Value;
    }

    /// <summary>
    /// The member's value; false when the data block has no such member.
    /// </summary>
    public bool TryGetValue(string memberName, out object value)
    {
      try
      {
        value = GetValue(memberName);
        return true;
      }
      catch (System.Exception ex) when (ex is System.ArgumentException || ex is System.Collections.Generic.KeyNotFoundException || ex is System.InvalidOperationException || ex is System.NullReferenceException)
      {
        value = null;
        return false;
      }
    }

    public void SetValue(string memberName, object value)
    {
      m_Block.GetProperty(memberName).Value = value;
    }
  }
}
