/*
 * Shows a domain class's data as block interface members. GetIMember hands out a new DataMember
 * for any name, and each member reads and writes through its owner's GetDataValue and SetDataValue
 * on every access. Apart from its name and owner, a member keeps no data of its own. Reads give
 * the stored value's ToString and writes pass the string on unchanged.
 */
using System;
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
      // A new member on every call, whether or not the data holds the name; create is not
      // consulted, so two calls for one name give separate objects that share only the name.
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

      /// <summary>
      /// Members of one name get equal ids, because the id is the name's string hash.
      /// </summary>
      public MemberID MemberID => new MemberID(m_Name.GetHashCode());

      public string TypeName => null;

      public dynamic TypeData => null;

      public string DefaultValue => null;

      public string DisplayValue
      {
        // Asks the owner on each read; null when the owner has no data provider or the data has no
        // such member, else the value's ToString.
        get { return m_Owner.GetDataValue(m_Name)?.ToString(); }
        // Hands the string to the owner as given; no conversion to a member type happens here.
        set { m_Owner.SetDataValue(m_Name, value); }
      }

      public bool HasErrors => false;

      public string GetFullName()
      {
        return m_Name;
      }

      public string GetValue(ValueSource valueSource)
      {
        // Every value source gives the same data value, since the member keeps no start or online
        // value apart from the data.
        return DisplayValue;
      }

      public void SetValue(string value, bool displayValue)
      {
        // The displayValue flag makes no difference: both forms write the data.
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

        /// <summary>
        /// These are plain settable slots typed dynamic; the explicit interface forms below convert
        /// them to the interface types at run time when read.
        /// </summary>
        public dynamic Name { get; set; }

        public dynamic Children { get; set; }

        public dynamic IsSection { get; set; }

        public dynamic AccessPath { get; set; }

        public dynamic LidPath { get; set; }

        public dynamic Parent { get; set; }

        public dynamic IsHmiVisible { get; set; }

        public IMemberRoot MemberView { get; set; }

        public dynamic ChildrenCount { get; set; }

        public dynamic Section { get; set; }

        public dynamic Id { get; set; }

        public dynamic InsideExternal { get; set; }

        public dynamic IsHmiAccessible { get; set; }

        public dynamic FirstLevelMember { get; set; }

        public dynamic LocalId { get; set; }

        public dynamic Comment { get; set; }

        IMemberList IMember.Children { get { return Children; } }

        IMember IMember.FirstLevelMember { get { return FirstLevelMember; } }

        IMemberList IMemberContainer.Children { get { return Children; } }

        string IMember.Name { get { return Name; } set { Name = value; } }

        IMember IMember.Parent { get { return Parent; } }

        public List<dynamic> GetErrors(params object[] args) => new List<dynamic>();

        public void Delete() { }

        public dynamic IsHmiReadonly { get; set; }

        /// <summary>
        /// Enumerating a member yields nothing, whatever Children was set to.
        /// </summary>
        public IEnumerator<IMember> GetEnumerator() => Enumerable.Empty<IMember>().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Answers only for types the member itself implements, so a null or unrelated type gives
        /// null.
        /// </summary>
        public object GetService(Type serviceType) => serviceType != null && serviceType.IsInstanceOfType(this) ? this : null;
    }
  }
}
