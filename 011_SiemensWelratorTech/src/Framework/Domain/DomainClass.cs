using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.DomainModel;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.PropertyUpdate;

namespace Siemens.Welrator.Tech.Framework.Domain
{
  /// <summary>
  /// The parameter model of a technology object: its published properties, the providers that
  /// create further properties on request, and the update pass that recalculates dependent
  /// properties when a value changes.
  /// </summary>
  public class DomainClass : IServiceProvider, IDisposable
  {
    /// <summary>How often one property may be recalculated within one update pass.</summary>
    private const int c_MaxRecalculationsPerPass = 16;

    private readonly Dictionary<string, ITfpProperty> m_PublicProperties = new Dictionary<string, ITfpProperty>();
    private readonly List<string> m_PublicOrder = new List<string>();
    private readonly List<TfpProperty> m_AllProperties = new List<TfpProperty>();
    private readonly List<IPropertyProvider> m_PropertyProviders = new List<IPropertyProvider>();
    private readonly Dictionary<ITfpProperty, object> m_ValuesBeforeUpdate = new Dictionary<ITfpProperty, object>();
    private readonly IDataProvider m_DataProvider;
    private TfpPropertyContainer m_Container;
    private bool m_InPass;
    private Queue<TfpProperty> m_PassQueue = new Queue<TfpProperty>();

    public DomainClass(string name, IWorkingContext workingContext, object modelPropertyProvider)
    {
      Name = name;
      WorkingContext = workingContext;
      m_DataProvider = modelPropertyProvider as IDataProvider;
      if (modelPropertyProvider is IPropertyProvider provider)
      {
        m_PropertyProviders.Add(provider);
      }
      IsMonitoring = new VolatileProperty<bool>("IsMonitoring", this, false);
      IsOnline = new VolatileProperty<bool>("IsOnline", this, false);
      DB = new DataBlockInterface(this);
    }

    public DomainClass(string name, IWorkingContext workingContext, object modelPropertyProvider, bool isMonitoringAllowed)
      : this(name, workingContext, modelPropertyProvider)
    {
    }

    public string Name { get; }

    public IWorkingContext WorkingContext { get; }

    /// <summary>True while the object is connected to the controller and its values are monitored.</summary>
    public VolatileProperty<bool> IsMonitoring { get; }

    /// <summary>True while the object is connected to the controller.</summary>
    public VolatileProperty<bool> IsOnline { get; }

    /// <summary>The interface of the object's data block: its members by name.</summary>
    public IBLBlockInterface DB { get; }

    /// <summary>
    /// Starts going online: once the running update pass is over, the object is online and
    /// monitored, each in an update pass of its own. The stand-in host has no controller, so the
    /// monitored values are the object's data.
    /// </summary>
    public void StartMonitoring()
    {
      PropertyUpdate.ActionExecutor.ExecuteAfterCurrentUpdatePass(() =>
      {
        ChangeValue(IsOnline, true, ChangeTrigger.Online);
        ChangeValue(IsMonitoring, true, ChangeTrigger.Online);
      });
    }

    /// <summary>Stops monitoring and goes offline, once the running update pass is over.</summary>
    public void StopMonitoring()
    {
      PropertyUpdate.ActionExecutor.ExecuteAfterCurrentUpdatePass(() =>
      {
        ChangeValue(IsMonitoring, false, ChangeTrigger.Online);
        ChangeValue(IsOnline, false, ChangeTrigger.Online);
      });
    }

    /// <summary>The names of the properties that the compiler writes to the object's data.</summary>
    public IList<string> CompileProperties { get; } = new List<string>();

    /// <summary>The property whose change started the running update pass; null outside a pass.</summary>
    public ITfpProperty ChangeInitiator { get; private set; }

    /// <summary>True once Start has calculated the initial values.</summary>
    public bool IsStarted { get; private set; }

    /// <summary>The published properties as the property container screens bind to.</summary>
    public IPropertyContainer PublicProperties => m_Container ?? (m_Container = new TfpPropertyContainer(this));

    /// <summary>Every property of the model, published or not (a copy: reading may create more).</summary>
    public IEnumerable<ITfpProperty> Properties => m_AllProperties.ToList();

    /// <summary>The names of the published properties, in the order they were published.</summary>
    public IList<string> PublicPropertyNames => m_PublicOrder.AsReadOnly();

    public void AddPropertyProvider(IPropertyProvider provider)
    {
      m_PropertyProviders.Add(provider);
    }

    public void AddPublicProperty(ITfpProperty property)
    {
      if (!m_PublicProperties.ContainsKey(property.PropertyName))
      {
        m_PublicOrder.Add(property.PropertyName);
      }
      m_PublicProperties[property.PropertyName] = property;
    }

    /// <summary>
    /// The published property of that name, else the one a property provider creates for it
    /// (which is then published), else, for a plain name without an aspect, the configuration
    /// property of that base name ("name?Configuration"); null when nobody knows the name.
    /// </summary>
    public ITfpProperty GetPublicProperty(string name)
    {
      if (name == null)
      {
        return null;
      }
      if (m_PublicProperties.TryGetValue(name, out ITfpProperty property))
      {
        return property;
      }
      foreach (IPropertyProvider provider in m_PropertyProviders)
      {
        property = provider.CreateProperty(name, this);
        if (property != null)
        {
          AddPublicProperty(property);
          if (IsStarted && property is TfpProperty created)
          {
            created.Recalculate();
          }
          return property;
        }
      }
      if (name.IndexOf('?') < 0 && m_PublicProperties.TryGetValue(name + ConstHelper.BindingConfiguration, out property))
      {
        return property;
      }
      return null;
    }

    /// <summary>Calculates the initial value of every calculated property whose value the object's data does not hold.</summary>
    public void Start()
    {
      foreach (TfpProperty property in m_AllProperties.ToList())
      {
        // A value the object's data already holds is kept; only the others are calculated.
        if (!property.HasDataValue)
        {
          TryRecalculate(property);
        }
      }
      IsStarted = true;
    }

    /// <summary>A member of the object's data; null when there is no data or no such member.</summary>
    public object GetDataValue(string dataName)
    {
      return m_DataProvider?.GetDataValue(dataName);
    }

    public void SetDataValue(string dataName, object value)
    {
      m_DataProvider?.SetDataValue(dataName, value);
    }

    /// <summary>
    /// Sets a property's value and recalculates, in one update pass, every property that depends
    /// on it (and on those in turn) whose dependency conditions hold.
    /// </summary>
    public void ChangeValue(TfpProperty property, object value)
    {
      ChangeValue(property, value, ChangeTrigger.User);
    }

    /// <summary>Sets a property's value in an update pass started by the given trigger.</summary>
    public void ChangeValue(TfpProperty property, object value, ChangeTrigger trigger)
    {
      if (m_InPass)
      {
        // A change made while a pass runs joins that pass.
        Remember(property);
        property.StoreValue(value);
        property.RaiseChanged();
        m_PassQueue.Enqueue(property);
        return;
      }
      m_InPass = true;
      ChangeInitiator = property;
      PropertyUpdater.CurrentUpdatePass = new UpdatePass(trigger);
      try
      {
        Remember(property);
        property.StoreValue(value);
        Propagate(property);
      }
      finally
      {
        m_InPass = false;
        ChangeInitiator = null;
        m_ValuesBeforeUpdate.Clear();
        PropertyUpdater.CurrentUpdatePass = null;
      }
      PropertyUpdate.ActionExecutor.RunPending();
    }

    /// <summary>Runs the action once the running update pass is over (at once outside a pass).</summary>
    public void ExecuteAfterCurrentUpdatePass(Action action)
    {
      PropertyUpdate.ActionExecutor.ExecuteAfterCurrentUpdatePass(action);
    }

    /// <summary>The value the property had when the running pass began.</summary>
    public bool TryGetValueBeforeUpdate(ITfpProperty property, out object value)
    {
      return m_ValuesBeforeUpdate.TryGetValue(property, out value);
    }

    public virtual object GetService(Type serviceType)
    {
      if (serviceType == typeof(IPropertyContainer))
      {
        return PublicProperties;
      }
      if (serviceType.IsInstanceOfType(this))
      {
        return this;
      }
      return null;
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    internal void RegisterProperty(TfpProperty property)
    {
      m_AllProperties.Add(property);
    }

    private void Remember(ITfpProperty property)
    {
      if (!m_ValuesBeforeUpdate.ContainsKey(property))
      {
        m_ValuesBeforeUpdate[property] = property.Value;
      }
    }

    private void Propagate(TfpProperty changed)
    {
      var counts = new Dictionary<TfpProperty, int>();
      var queue = m_PassQueue = new Queue<TfpProperty>();
      queue.Enqueue(changed);
      changed.RaiseChanged();
      while (queue.Count > 0)
      {
        TfpProperty source = queue.Dequeue();
        foreach (TfpProperty target in m_AllProperties.ToList())
        {
          // The property the user changed keeps the entry: it is no target of its own propagation.
          if (ReferenceEquals(target, changed) || !target.Dependencies.Any(d => ReferenceEquals(d.Source, source) && d.Recalculates && !d.InitOnly && d.Holds()))
          {
            continue;
          }
          counts.TryGetValue(target, out int count);
          if (count >= c_MaxRecalculationsPerPass)
          {
            continue;
          }
          counts[target] = count + 1;
          Remember(target);
          object before = target.Value;
          bool recalculated = TryRecalculate(target);
          target.RaiseChanged();
          if (!recalculated || !Equals(before, target.Value))
          {
            queue.Enqueue(target);
          }
        }
      }
    }

    private static bool TryRecalculate(TfpProperty property)
    {
      try
      {
        return property.Recalculate();
      }
      catch (Exception e) when (e is InvalidCastException || e is NullReferenceException || e is FormatException || e is OverflowException || e is ArgumentException)
      {
        // A calculator that cannot run on the present values leaves the value as it is.
        property.CalculationError = e;
        return false;
      }
    }

    /// <summary>Publishes the property; in the compile list too when asked.</summary>
    public void AddPublicProperty(ITfpProperty property, bool includeInCompileList)
    {
      AddPublicProperty(property);
      if (includeInCompileList && !CompileProperties.Contains(property.PropertyName))
      {
        CompileProperties.Add(property.PropertyName);
      }
    }

    private VolatileProperty<bool> m_IsMonitoringButtonEnabled;
    private VolatileProperty<OnlineOperatingMode> m_CpuOnlineOperatingMode;
    private VolatileProperty<bool> m_PLCActionExternallyTerminated;

    /// <summary>True while the monitoring button of the editor may be pressed (an online connection is possible).</summary>
    public VolatileProperty<bool> IsMonitoringButtonEnabled => m_IsMonitoringButtonEnabled ?? (m_IsMonitoringButtonEnabled = new VolatileProperty<bool>("IsMonitoringButtonEnabled", this, true));

    /// <summary>The operating mode of the controller while monitoring; no value offline.</summary>
    public VolatileProperty<OnlineOperatingMode> CpuOnlineOperatingMode => m_CpuOnlineOperatingMode ?? (m_CpuOnlineOperatingMode = new VolatileProperty<OnlineOperatingMode>("CpuOnlineOperatingMode", this));

    /// <summary>Set when the controller ended an action (a trace, a tuning) that the editor had started.</summary>
    public VolatileProperty<bool> PLCActionExternallyTerminated => m_PLCActionExternallyTerminated ?? (m_PLCActionExternallyTerminated = new VolatileProperty<bool>("PLCActionExternallyTerminated", this, false));

    /// <summary>Runs actions after the current update pass (the domain class itself).</summary>
    public DomainClass ActionExecutor => this;
  }
}
