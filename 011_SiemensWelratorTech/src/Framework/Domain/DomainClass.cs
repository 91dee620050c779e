using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.SPL;

namespace Siemens.Welrator.Tech.Framework.Domain
{
  /// <summary>
  /// The parameter model of a technology object: its public properties by name, those checked
  /// when the object is compiled, and the provider that reads and writes its data block.
  /// </summary>
  public class DomainClass : IServiceProvider, IDisposable
  {
    private readonly Dictionary<string, ITfpProperty> m_PublicProperties = new Dictionary<string, ITfpProperty>();
    private readonly List<ITfpProperty> m_CompileProperties = new List<ITfpProperty>();

    public DomainClass(string name, IWorkingContext workingContext, SplModelPropertyProvider propertyProvider, bool readOnly)
    {
      Name = name;
      WorkingContext = workingContext;
      PropertyProvider = propertyProvider;
      ReadOnly = readOnly;
    }

    public string Name { get; }

    public IWorkingContext WorkingContext { get; }

    public SplModelPropertyProvider PropertyProvider { get; }

    public bool ReadOnly { get; }

    public ICoreObject CoreObject { get; set; }

    /// <summary>
    /// The properties checked when the object is compiled.
    /// </summary>
    public IList<ITfpProperty> CompileProperties => m_CompileProperties;

    public IEnumerable<ITfpProperty> PublicProperties => m_PublicProperties.Values;

    /// <summary>
    /// Makes the property public; names are unique.
    /// </summary>
    public void AddPublicProperty(ITfpProperty property, bool includeInCompileList = false)
    {
      if (property == null)
      {
        throw new ArgumentNullException(nameof(property));
      }
      m_PublicProperties.Add(property.Name, property);
      if (includeInCompileList)
      {
        m_CompileProperties.Add(property);
      }
    }

    /// <summary>
    /// The public property of the name; null when there is none.
    /// </summary>
    public ITfpProperty GetPublicProperty(string name)
    {
      ITfpProperty property;
      return m_PublicProperties.TryGetValue(name, out property) ? property : null;
    }

    public virtual object GetService(Type serviceType)
    {
      return serviceType.IsInstanceOfType(this) ? this : null;
    }

    public virtual void Dispose()
    {
      m_PublicProperties.Clear();
      m_CompileProperties.Clear();
    }
  }
}
