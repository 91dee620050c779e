using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.Tech.Framework.Domain
{
  /// <summary>
  /// The data block of a technology object as its members: each member's value is the start
  /// value the domain class keeps in the object's data.
  /// </summary>
  public class DataBlockInterface : IBLBlockInterface
  {
    private readonly DomainClass m_Owner;

    public DataBlockInterface(DomainClass owner)
    {
      m_Owner = owner;
    }

    public IFeedbackContext EditorFeedbackContext { get; set; }

    /// <summary>The member of that name; its display value is null while the data holds none.</summary>
    public IMember GetIMember(string name, bool create)
    {
      return new DataMember(m_Owner, name);
    }

    /// <summary>A member of the data; its display value is null while the data holds no value.</summary>
    private class DataMember : IMember
    {
      private readonly DomainClass m_Owner;
      private readonly string m_Name;

      public DataMember(DomainClass owner, string name)
      {
        m_Owner = owner;
        m_Name = name;
      }

      public ICoreObject Block => null;

      public MemberID MemberID => new MemberID(m_Name.GetHashCode());

      public string TypeName => null;

      public IMemberTypeData TypeData => null;

      public string DefaultValue => null;

      public string DisplayValue
      {
        get { return m_Owner.GetDataValue(m_Name)?.ToString(); }
        set { m_Owner.SetDataValue(m_Name, value); }
      }

      public bool HasErrors => false;

      public string GetFullName()
      {
        return m_Name;
      }

      public string GetValue(ValueSource valueSource)
      {
        return DisplayValue;
      }

      public void SetValue(string value, bool displayValue)
      {
        DisplayValue = value;
      }

      public bool IsChangeable(MemberProperty memberProperty)
      {
        return true;
      }

      public IEnumerable<ICompileMessage> GetErrors(MemberProperty memberProperty, bool recursive)
      {
        return Enumerable.Empty<ICompileMessage>();
      }

      public IPropertyContainer GetPropertyContainer()
      {
        return null;
      }
    }
  }
}
