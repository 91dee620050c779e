using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.Property.Factories;
using Siemens.Welrator.Tech.Framework.SPL;

namespace Siemens.Welrator.Tech.Framework.Domain
{
  /// <summary>
  /// The parameter model of a technology object: its properties (the public ones by name), the
  /// data-block members checked when the object is compiled, the provider that reads and writes
  /// its data block, and whether the editor monitors the object online.
  /// </summary>
  public class DomainClass : IServiceProvider, IDisposable
  {
    private readonly Dictionary<string, ITfpProperty> m_PublicProperties = new Dictionary<string, ITfpProperty>();
    private readonly List<ITfpProperty> m_Properties = new List<ITfpProperty>();
    private readonly List<string> m_CompileProperties = new List<string>();
    private readonly List<IPropertyFactory> m_PropertyFactories = new List<IPropertyFactory>();

    public DomainClass(string name, IWorkingContext workingContext, SplModelPropertyProvider propertyProvider, bool readOnly = false)
    {
      Name = name;
      WorkingContext = workingContext;
      PropertyProvider = propertyProvider;
      ReadOnly = readOnly;
      IsMonitoring = new VolatileProperty<bool>("IsMonitoring", this, false);
      IsOnline = new VolatileProperty<bool>("IsOnline", this, false);
      IsMonitoringButtonEnabled = new VolatileProperty<bool>("IsMonitoringButtonEnabled", this, true);
      PLCActionExternallyTerminated = new VolatileProperty<bool>("PLCActionExternallyTerminated", this, false);
      CpuOnlineOperatingMode = new VolatileProperty<OnlineOperatingMode>("CpuOnlineOperatingMode", this);
    }

    public string Name { get; }

    public IWorkingContext WorkingContext { get; }

    public SplModelPropertyProvider PropertyProvider { get; }

    public bool ReadOnly { get; }

    public ICoreObject CoreObject { get; set; }

    private SplDataBlock m_DB;

    /// <summary>
    /// The object's data block, member by member; null while there is no object.
    /// </summary>
    public SplDataBlock DB
    {
      get
      {
        if (CoreObject == null)
        {
          return null;
        }
        if (m_DB == null || m_DB.CoreObject != CoreObject)
        {
          m_DB = new SplDataBlock(CoreObject);
        }
        return m_DB;
      }
    }

    /// <summary>
    /// True while the editor shows the object's online values; its changes recalculate the
    /// properties that depend on it.
    /// </summary>
    public VolatileProperty<bool> IsMonitoring { get; }

    /// <summary>
    /// True while the object's controller is online (as found when monitoring starts).
    /// </summary>
    public VolatileProperty<bool> IsOnline { get; }

    /// <summary>
    /// Whether the editor's monitoring button may be used now.
    /// </summary>
    public VolatileProperty<bool> IsMonitoringButtonEnabled { get; }

    /// <summary>
    /// Set when an action the editor started on the PLC (tuning, a trace) was ended from outside.
    /// </summary>
    public VolatileProperty<bool> PLCActionExternallyTerminated { get; }

    /// <summary>
    /// The CPU's operating mode as read online; no value while not monitoring.
    /// </summary>
    public VolatileProperty<OnlineOperatingMode> CpuOnlineOperatingMode { get; }

    /// <summary>
    /// The data-block members (property names) checked when the object is compiled.
    /// </summary>
    public IList<string> CompileProperties => m_CompileProperties;

    public IEnumerable<ITfpProperty> PublicProperties => m_PublicProperties.Values;

    /// <summary>
    /// Every property of the domain class, public or not.
    /// </summary>
    public IEnumerable<ITfpProperty> Properties => m_Properties;

    /// <summary>
    /// Called by each property created with this owner.
    /// </summary>
    internal void RegisterProperty(ITfpProperty property)
    {
      m_Properties.Add(property);
    }

    /// <summary>
    /// Makes the property public; names are unique. With <paramref name="includeInCompileList"/>
    /// its member is checked on compile.
    /// </summary>
    public void AddPublicProperty(ITfpProperty property, bool includeInCompileList = false)
    {
      if (property == null)
      {
        throw new ArgumentNullException(nameof(property));
      }
      m_PublicProperties.Add(property.Name, property);
      if (!m_Properties.Contains(property))
      {
        m_Properties.Add(property);
      }
      if (includeInCompileList && !m_CompileProperties.Contains(property.PropertyName))
      {
        m_CompileProperties.Add(property.PropertyName);
      }
    }

    /// <summary>
    /// A factory asked for public properties the domain class does not hold yet.
    /// </summary>
    public void AddPropertyProvider(IPropertyFactory factory)
    {
      m_PropertyFactories.Add(factory ?? throw new ArgumentNullException(nameof(factory)));
    }

    /// <summary>
    /// The public property of the name. One not added yet is made on first request: by a property
    /// factory, as a constant for a name "C &lt;number&gt;[ unit]", or as the configuration
    /// property of a data-block member ("member[?view...]"). Null when none of these knows it.
    /// </summary>
    public ITfpProperty GetPublicProperty(string name)
    {
      if (name == null)
      {
        throw new ArgumentNullException(nameof(name));
      }
      ITfpProperty property;
      if (m_PublicProperties.TryGetValue(name, out property))
      {
        return property;
      }
      property = m_PropertyFactories.Select(f => f.CreateProperty(name)).FirstOrDefault(p => p != null)
                 ?? CreateConstant(name)
                 ?? CreateMemberProperty(name);
      if (property != null)
      {
        AddPublicProperty(property);
      }
      return property;
    }

    private ITfpProperty CreateConstant(string name)
    {
      if (!name.StartsWith("C ", StringComparison.Ordinal))
      {
        return null;
      }
      var parts = name.Substring(2).Split(new[] { ' ' }, 2);
      double value;
      if (!double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
      {
        return null;
      }
      var constant = new ToConstantProperty<double>(name, this, value);
      if (parts.Length > 1 && parts[1] == "s")
      {
        constant.DisplayUnit = Unit.Time.Second;
      }
      return constant;
    }

    private ITfpProperty CreateMemberProperty(string name)
    {
      object value;
      if (PropertyProvider == null || !PropertyProvider.TryGetValue(TfpProperty.MemberOf(name), out value))
      {
        return null;
      }
      return new ToConfigurationProperty<object>(name, this);
    }

    /// <summary>
    /// Ends the setup: every property calculates what its calculators give, once, so that the
    /// model starts consistent. Subclasses call it after adding their properties.
    /// </summary>
    protected void Start()
    {
      foreach (var property in m_Properties.OfType<TfpProperty>().ToList())
      {
        property.RecalculateAll();
      }
      IsStarted = true;
    }

    /// <summary>
    /// True once <see cref="Start"/> ran.
    /// </summary>
    public bool IsStarted { get; private set; }

    /// <summary>
    /// The editor starts showing online values.
    /// </summary>
    public virtual void StartMonitoring()
    {
      IsOnline.Value = CoreObject != null && WorkingContext != null && CoreObject.IsControllerTargetOnline(WorkingContext);
      IsMonitoring.Value = true;
    }

    /// <summary>
    /// The editor stops showing online values.
    /// </summary>
    public virtual void StopMonitoring()
    {
      IsMonitoring.Value = false;
    }

    public virtual object GetService(Type serviceType)
    {
      return serviceType.IsInstanceOfType(this) ? this : null;
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases the properties; derived classes release their own resources first when
    /// <paramref name="disposing"/> is true and then call the base.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        m_PublicProperties.Clear();
        m_Properties.Clear();
        m_CompileProperties.Clear();
        m_PropertyFactories.Clear();
      }
    }
  }
}
