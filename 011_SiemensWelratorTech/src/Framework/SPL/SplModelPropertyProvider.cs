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
      if (!HasBlockInterface)
      {
        return (CoreObject as CoreObject)?.GetAttribute(memberName);
      }
      return m_Block.GetProperty(memberName).Value;
    }

    public void SetValue(string memberName, object value)
    {
      if (!HasBlockInterface)
      {
        (CoreObject as CoreObject)?.SetAttribute(memberName, value);
        return;
      }
      m_Block.GetProperty(memberName).Value = value;
    }

    /// <summary>
    /// True when the host serves the block interface of the data block; without it the members are
    /// the object's attributes by name.
    /// </summary>
    private bool HasBlockInterface =>
      Siemens.Welrator.PlcLanguages.Public.BlockInterface.BlockInterfaceUtility.GetBlockInterfaceService<Siemens.Welrator.PlcLanguages.Public.BlockInterface.IMemberDataView>(CoreObject) != null;
  }
}
