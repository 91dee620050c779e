/*
 * Describes the editors for an SSI absolute encoder object: each subclass names the views its
 * editor shows and the offline and online property containers those views bind to. The base
 * constructor wraps the given core object in a new SSIAbsoluteEncoder. Every subclass reads its
 * containers from that encoder, and Dispose releases it. The configuration editor lists seven
 * views and allows offline edits, while the commissioning and diagnostics editors list one view
 * each and report offline data as not modifiable.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.TmBase.Editor;

namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor
{
  internal abstract class AbstractEditorInfo : IEditorInfo
  {
    /// <summary>
    /// Each editor info builds and owns its own encoder instance, and Dispose releases it.
    /// </summary>
    protected readonly SSIAbsoluteEncoder SSIAbsoluteEncoder;

    protected AbstractEditorInfo(ICoreObject coreObject)
    {
      SSIAbsoluteEncoder = new SSIAbsoluteEncoder(coreObject);
    }

    public IEnumerable<string> ViewIDs
    {
      get
      {
        // Evaluated lazily, and each enumeration adds the namespace prefix again, e.g.
        // "Diagnostics.StatusView" becomes
        // "Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Diagnostics.StatusView".
        return ViewIDsWithoutEditorPrefix.Select(p => "Siemens.Welrator.Tech.TechModules.SSIENC.Editor." + p);
      }
    }

    /// <summary>
    /// Subclasses yield IDs relative to the editor namespace because ViewIDs prepends that
    /// namespace, so an entry that already carries it would end up prefixed twice.
    /// </summary>
    protected abstract IEnumerable<string> ViewIDsWithoutEditorPrefix { get; }
    public abstract IPropertyContainer OfflineProperties { get; }
    public abstract IPropertyContainer OnlineProperties { get; }
    public abstract bool CanModifyOfflineData { get; }

    /// <summary>
    /// Releases the encoder built in the constructor, which supplies every property container the
    /// subclasses return.
    /// </summary>
    public void Dispose()
    {
      SSIAbsoluteEncoder.Dispose();
    }
  }

  internal class ConfigurationEditorInfo : AbstractEditorInfo
  {
    public ConfigurationEditorInfo(ICoreObject coreObject)
      : base(coreObject)
    {
    }

    /// <summary>
    /// ViewIDs keeps this yield order, running from the hardware interface view to the measurement
    /// view.
    /// </summary>
    protected override IEnumerable<string> ViewIDsWithoutEditorPrefix
    {
      get
      {
        yield return @"Configuration.HardwareInterfaceView";
        yield return "Configuration.SSIAbsoluteEncoderView";
        yield return "Configuration.BehaviorDI0View";
        yield return "Configuration.BehaviorDI1View";
        yield return "Configuration.BehaviorDQ0View";
        yield return "Configuration.BehaviorDQ1View";
        yield return "Configuration.MeasurementView";
      }
    }

    public override IPropertyContainer OfflineProperties
    {
      get { return SSIAbsoluteEncoder.ConfigurationProperties; }
    }

    public override IPropertyContainer OnlineProperties
    {
      get { return SSIAbsoluteEncoder.ConfigurationPropertiesOnline; }
    }

    public override bool CanModifyOfflineData
    {
      // Of the three editors here, only configuration returns true.
      get { return true; }
    }
  }

  internal class CommissioningEditorInfo : AbstractEditorInfo
  {
    public CommissioningEditorInfo(ICoreObject coreObject)
      : base(coreObject)
    {
    }

    protected override IEnumerable<string> ViewIDsWithoutEditorPrefix
    {
      get
      {
        yield return "Commissioning.InterfaceView";
      }
    }

    public override IPropertyContainer OfflineProperties
    {
      get { return SSIAbsoluteEncoder.CommissioningProperties; }
    }

    public override IPropertyContainer OnlineProperties
    {
      get { return SSIAbsoluteEncoder.CommissioningPropertiesOnline; }
    }

    public override bool CanModifyOfflineData
    {
      // Returns false, like the diagnostics editor.
      get { return false; }
    }

  }

  internal class DiagnosticsEditorInfo : AbstractEditorInfo
  {
    public DiagnosticsEditorInfo(ICoreObject coreObject)
      : base(coreObject)
    {
    }

    protected override IEnumerable<string> ViewIDsWithoutEditorPrefix
    {
      get
      {
        yield return "Diagnostics.StatusView";
      }
    }

    public override IPropertyContainer OfflineProperties
    {
      get { return SSIAbsoluteEncoder.DiagnosticsProperties; }
    }

    public override IPropertyContainer OnlineProperties
    {
      get { return SSIAbsoluteEncoder.DiagnosticsPropertiesOnline; }
    }

    public override bool CanModifyOfflineData
    {
      get { return false; }
    }

  }
}
