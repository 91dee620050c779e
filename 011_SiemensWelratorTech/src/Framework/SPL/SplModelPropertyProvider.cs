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

    public void SetValue(string memberName, object value)
    {
      m_Block.GetProperty(memberName).Value = value;
    }
  }
}
