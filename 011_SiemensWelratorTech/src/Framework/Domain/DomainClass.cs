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
    private readonly List<string> m_CompileProperties = new List<string>();
    private readonly List<Property.Factories.IPropertyFactory> m_PropertyProviders = new List<Property.Factories.IPropertyFactory>();
    private DomainPropertyContainer m_PropertyContainer;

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
    /// The names of the properties checked when the object is compiled.
    /// </summary>
    public IList<string> CompileProperties => m_CompileProperties;

    /// <summary>
    /// The public properties; the object is also their property container (IPropertyContainer) for
    /// the host's views and pages.
    /// </summary>
    public IEnumerable<ITfpProperty> PublicProperties => m_PropertyContainer ?? (m_PropertyContainer = new DomainPropertyContainer(this, m_PublicProperties));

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
        m_CompileProperties.Add(property.Name);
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

    /// <summary>
    /// Adds a factory of further properties (labels, editor modes) the domain class answers by name.
    /// </summary>
    public void AddPropertyProvider(Property.Factories.IPropertyFactory provider)
    {
      m_PropertyProviders.Add(provider ?? throw new ArgumentNullException(nameof(provider)));
    }

    /// <summary>
    /// The property of the name: a public property, else the first a property factory makes; null
    /// when there is none.
    /// </summary>
    public ITfpProperty ResolveProperty(string name)
    {
      return GetPublicProperty(name) ?? m_PropertyProviders.Select(p => p.Find(name)).FirstOrDefault(p => p != null);
    }

    /// <summary>
    /// Called once every property, dependency and calculator is in place: each property that holds
    /// no value yet takes the one its calculator gives, in the order the properties were added.
    /// </summary>
    public void Start()
    {
      foreach (ITfpProperty property in m_PublicProperties.Values.ToList())
      {
        (property as ICalculatedProperty)?.Initialize();
      }
    }
  }
}
