using System;
using System.Collections.Generic;
using System.Diagnostics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.TechModules.Common;
using Siemens.Welrator.Tech.TechModules.DataBinding;
using Siemens.Welrator.Tech.TechModules.HardwareInterface;
using Siemens.Welrator.Tech.TechModules.HSC1500;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TechModules.SSIENC.Editor;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TmBase.Editor;
using Siemens.Welrator.Tech.TmBase.GlobalSearch;
using Siemens.Welrator.Tech.TmBase.MultiUser;
using Siemens.Welrator.Tech.TmBase.Spl;
using Siemens.Welrator.Tech.TmBase.Step7.LangEditorSupport;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
  /// <summary>
  /// Die Hauptklasse der Technologie-DLL, die an die Framework-Infrastruktur angebunden wird.
  /// </summary>
  class Main : AbstractDlc, IBusinessLogicObjectFactory, IPropertyContainerExtender, IIECPLCopyHook, ITechnologicalObjectOpennessSupport
  {
    /// <summary>
    /// Erzeugt das BLO, das BLO bindet die eigenliche tecnologiespezifische Logik an COS an.
    /// </summary>
    /// <param name="coreObject">COS</param>
    /// <param name="serviceCookie">Serviceindex</param>
    /// <returns></returns>
    public IBusinessLogicObject CreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie)
    {
      // Each call builds a new encoder wrapper over the given core object; the service cookie is
      // not used.
      return new SSIAbsoluteEncoder(coreObject);
    }

    /// <summary>
    /// Gibt die Services einer Technologiedll zurück.
    /// </summary>
    public object GetService(Type serviceType)
    {
      // Each request returns a new instance, so callers do not share state between requests. Any
      // other service type gets null.
      if (serviceType == typeof(IUnitProvider))
      {
        return new UnitProvider();
      }
      if (serviceType == typeof(IEditorInfoProvider))
      {
        return new EditorInfoProvider();
      }
      if (serviceType == typeof(IAddNewTOSupport))
      {
        return new AddNewTOSupport(WorkingContext);
      }
      if (serviceType == typeof(Siemens.Automation.Multiuser.Classification.IObjectClassification))
      {
        return new ObjectClassification();
      }
      if (serviceType == typeof(ILanguageEditorSupport))
      {
        return new LanguageEditorSupport(WorkingContext, null);
      }
      if (serviceType == typeof(IParameterDisplayInfosProvider))
      {
        return new ParameterDisplayInfosProvider();
      }
      if (serviceType == typeof(ITechConsistencyCheck))
      {
        return new ConsistencyCheck();
      }
      return null;
    }

    /// <summary>
    /// Every property name, not only "Icon", gets the same icon adapter, and a new one is built on
    /// each access.
    /// </summary>
    public IPropertyAdapter this[string name]
    {
      get
      {
        System.Drawing.Image imageSearch = CommonResource.ICO_TEC_ExtEncoder.ToBitmap();
        return new BaseIconPropertyAdapter(null, imageSearch);
      }
    }

    public IList<string> Properties
    {
      get
      {
        // Only "Icon" is reported, so it is the one name callers are expected to ask the indexer
        // for.
        return new List<string>() { "Icon" };
      }
    }


    #region IPropertyContainerExtender Members

    public event EventHandler ObjectChanged;

    #endregion

    #region IIECPLCopyHook

    /// <summary>
    /// Hook für das Kopieren im IEC-PLC
    /// </summary>
    /// <param name="action">Kopieraktion</param>
    /// <param name="sourceObject">Quellobjekt</param>
    /// <param name="targetObject">Zielobjekt</param>
    /// <param name="copyContext">CopyContext</param>
    public void OnCopy(Siemens.Automation.ObjectFrame.Meta.Action action, ICoreObject sourceObject, ICoreObject targetObject, ICopyContext copyContext)
    {
      // Checked only in debug builds; in release a null copyContext fails at the switch below.
      Debug.Assert(sourceObject != null && targetObject != null && copyContext != null);

      // The switch reads copyContext.Action, not the action parameter, so the two can differ
      // without effect. Any other action leaves the target unchanged.
      switch (copyContext.Action)
      {
        case Siemens.Automation.ObjectFrame.Meta.Action.Copy:
          // A copy must not stay bound to the source's hardware channel, so the link is cleared
          // instead of copied.
          ResetHardwareConnection(targetObject);
          break;
        case Siemens.Automation.ObjectFrame.Meta.Action.ApplyConfiguration:
          ApplyConfigurationToSelectedHardwareObject(targetObject);
          break;
      }
    }

    private static void ResetHardwareConnection(ICoreObject targetObject)
    {
      // The using block disposes the TfBlock right after the two writes.
      using (var targetObjectBuild = new TfBlock(targetObject))
      {
        // HWID and ChannelNo are both cleared, so the copy has no partial hardware link left.
        targetObjectBuild.GetProperty("Configuration.HWID").Value = String.Empty;
        targetObjectBuild.GetProperty("Configuration.ChannelNo").Value = String.Empty;
      }
    }

    private static void ApplyConfigurationToSelectedHardwareObject(ICoreObject targetObject)
    {
      // The wrapper is built over the target object, so the hardware connection synchronized below
      // is the target's.
      var absEncoder = new SSIAbsoluteEncoder(targetObject);
      // The "HardwareConnection" entry must exist and provide a HardwareConnection service;
      // otherwise the cast or the call below throws.
      var hardwareConnection = (HardwareConnection)((IServiceProvider)absEncoder.ConfigurationProperties["HardwareConnection"]).GetService(typeof(HardwareConnection));
      hardwareConnection.SynchronizeConfiguration();
    }
    #endregion

    #region ITechnologicalObjectOpennessSupport Members

    /// <summary>
    /// Gibt an, ob ein TO mit dieser TechModule erstellt werden kann.
    /// Die Version muss aktuell (z. B. 2.0) oder kompatibel (z. 2.x) sein.
    /// </summary>
    public bool CreateIsSupported(ICoreObject folderData, string name, string typename, Version version)
    {
      // Only the major version counts: 2.0, 2.7 and 3.0 are accepted, 1.9 is not. A null version
      // throws.
      return version.Major >= 2;
    }

    /// <summary>
    /// Gibt an, ob ein TO mit dieser TechModule in die ML im- oder exportiert werden kann.
    /// Die Version muss mindestens 3.1 sein.
    /// </summary>
    public bool MLImExportIsSupported(ICoreObject folderData, string name, string typename, Version version)
    {
      // Compared as full versions: 3.1 and 4.0 pass, 3.0 and 2.9 do not.
      return version >= new Version(3,1);
    }
    #endregion ITechnologicalObjectOpennessSupport Members

  }
}
