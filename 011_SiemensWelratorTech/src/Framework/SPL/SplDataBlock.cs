using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.Tech.Framework.SPL
{
  /// <summary>
  /// The data block of a technology object, member by member (through the block interface of the
  /// object).
  /// </summary>
  public class SplDataBlock
  {
    private IMemberDataView m_MemberDataView;

    public SplDataBlock(ICoreObject coreObject)
    {
      CoreObject = coreObject ?? throw new ArgumentNullException(nameof(coreObject));
    }

    public ICoreObject CoreObject { get; }

    private IMemberDataView MemberDataView
    {
      get { return m_MemberDataView ?? (m_MemberDataView = CoreObject.GetBlockInterfaceService<IMemberDataView>()); }
    }

    /// <summary>
    /// The member of the path ("Ax.MaxVelocity"); null when there is none, unless
    /// <paramref name="throwIfMissing"/>.
    /// </summary>
    public IMember GetIMember(string name, bool throwIfMissing)
    {
      var member = MemberDataView?.Lookup(AccessPath.FromString(name))?.Member;
      if (member == null && throwIfMissing)
      {
        throw new ArgumentException("The data block has no member " + name + ".", nameof(name));
      }
      return member;
    }
  }
}
