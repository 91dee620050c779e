/*
 * Builds what the print dialog shows for a technology module's core object, and the extractor
 * classes hand their three calls straight to it. GetAllPrintItems picks a fixed set of editor
 * panels by the object's subtype and gives each a caption in the current UI culture. GetErrorInfos
 * loads the business logic for the object, takes its "CompileProperties" container through
 * GetPropertyContainer and sorts the visible properties into warnings and errors.
 * GetPropertyContainer reaches the logic object's root property container as a service and returns
 * one named child container. The class keeps no state, so each call builds new lists and new
 * controls.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Siemens.Welrator.Tech.TmBase.Utilities;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework.Printing;
using System;
using Siemens.Automation.Basics.Extensions;

namespace Siemens.Welrator.Tech.TechModules
{
  /// <summary>
  /// Class containing methods for extracting the printing items
  /// </summary>
  static class PrintPnvItems
  {
    #region Methods

    #region GetAllPrintItems

    /// <summary>
    /// The subtype decides the pages: HSC1500 objects get a list that depends on the version,
    /// SSIENC objects get a fixed list, and any other subtype throws. Each call creates new control
    /// instances, so pages are never shared between calls.
    /// </summary>
    internal static List<IGrapicalPrintingItem> GetAllPrintItems(ICoreObject coreObject)
    {
      if (coreObject.IsHSC1500())
      {
        // The major version is read once and used twice: to decide whether the hysteresis page is
        // added and to switch every versioned panel before the list is returned.
        var version = TmBase.Spl.TfBlock.GetMajorVersion(coreObject);

        var itemList = new List<IGrapicalPrintingItem>();

        //Basic parameters page
        itemList.Add(new PrintItems { control = new HSC1500.Editor.HardwareInterface(), Caption = GetStringForCurrentCulture("Text_Basic_Parameters") });

        //Extended parameters 
        itemList.Add(new PrintItems { control = new HSC1500.Editor.CounterInputs(), Caption = GetCaptionForCurrentCulture("Text_Counter_Inputs") });
        // Extended pages get a two-part caption, while the basic page above uses the plain text.
        // If "Text_Extended_Parameters" resolves to "E" and "Text_Counter_Inputs" resolves to "C",
        // the caption is "E->C".
        itemList.Add(new PrintItems { control = new HSC1500.Editor.CounterBehavior(), Caption = GetCaptionForCurrentCulture("Text_Counter_Behavior") });
        itemList.Add(new PrintItems { control = new HSC1500.Editor.BehaviorDI0(), Caption = GetCaptionForCurrentCulture("Text_Behavior_DI_0") });
        itemList.Add(new PrintItems { control = new HSC1500.Editor.BehaviorDI1(), Caption = GetCaptionForCurrentCulture("Text_Behavior_DI_1") });
        itemList.Add(new PrintItems { control = new HSC1500.Editor.BehaviorDI2(), Caption = GetCaptionForCurrentCulture("Text_Behavior_DI_2") });
        itemList.Add(new PrintItems { control = new HSC1500.Editor.BehaviorDQ0(), Caption = GetCaptionForCurrentCulture("Text_Behavior_DQ_0") });
        itemList.Add(new PrintItems { control = new HSC1500.Editor.BehaviorDQ1(), Caption = GetCaptionForCurrentCulture("Text_Behavior_DQ_1") });

        // Below major version 3 the list holds ten pages; from version 3 on it holds nine, because
        // this page is left out.
        if (version < 3)
        {
          itemList.Add(new PrintItems { control = new HSC1500.Editor.Hysteresis(), Caption = GetCaptionForCurrentCulture("Text_Hysteresis_Capture") });
        }

        // The measuring page is always last. After it, each collected control that implements
        // IVersionSupport is switched to the same major version; all other controls stay as they
        // were constructed.
        itemList.Add(new PrintItems { control = new HSC1500.Editor.Measurement(), Caption = GetCaptionForCurrentCulture("Text_Measuring_Value") });

        // Switch the version of all panels that are already available
        itemList
          .Select(i => i.control)
          .OfType<TmBase.Editor.IVersionSupport>()
          .ForEach(control => control.SwitchToVersion(version));

        return itemList;
      }
      else if (coreObject.IsSSIENC())
      {
        // Seven pages. The hardware interface and measurement panels are reused from HSC1500, and
        // no version switch is applied to this list.
        return new List<IGrapicalPrintingItem>{
          new PrintItems { control = new HSC1500.Editor.HardwareInterface(), Caption = GetStringForCurrentCulture("Text_Basic_Parameters") },

          new PrintItems { control = new Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration.SSIAbsoluteEncoder(), Caption = GetCaptionForCurrentCulture("Text_SSIAbsoluteEncoder") },

          new PrintItems { control = new Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration.BehaviorDI0(),          Caption = GetCaptionForCurrentCulture("Text_Behavior_DI_0") },
          new PrintItems { control = new Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration.BehaviorDI1(),          Caption = GetCaptionForCurrentCulture("Text_Behavior_DI_1") },
          new PrintItems { control = new Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration.BehaviorDQ0(),          Caption = GetCaptionForCurrentCulture("Text_Behavior_DQ_0") },
          new PrintItems { control = new Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration.BehaviorDQ1(),          Caption = GetCaptionForCurrentCulture("Text_Behavior_DQ_1") },

          new PrintItems { control = new HSC1500.Editor.Measurement(),                                                         Caption = GetCaptionForCurrentCulture("Text_Measuring_Value") },
      };
      }
      else
      {
        // The message carries both the subtype and the object name, so the unsupported object can
        // be identified.
        throw new System.InvalidOperationException("PrintExtractor doesn't support subtype " + coreObject.GetSubtype() + "! Name: " + coreObject.GetName());
      }
    }

    /// <summary>
    /// Resolves textId against CommonResource in CurrentUICulture, not in the thread's formatting
    /// culture.
    /// </summary>
    private static string GetStringForCurrentCulture(string textId)
    {
      return new MultiLanguageString(textId, typeof(Resources.CommonResource)).ToString(System.Globalization.CultureInfo.CurrentUICulture);
    }

    /// <summary>
    /// Prefixes the resolved text with the "Text_Extended_Parameters" text and "-&gt;". It is used
    /// for every page except the basic parameters page.
    /// </summary>
    private static string GetCaptionForCurrentCulture(string textId)
    {
      return new MultiLanguageString("Text_Extended_Parameters", typeof(Resources.CommonResource)).ToString(System.Globalization.CultureInfo.CurrentUICulture)
          + "->" + GetStringForCurrentCulture(textId);
    }

    #endregion GetAllPrintItems

    #region GetErrorInfos

    /// <summary>
    /// Get the infos for the error and warning page in the printing dialog
    /// </summary>
    internal static TechStatusInfoForPrinting GetErrorInfos(ICoreObject coreObject, IDlc user)
    {
      // The result is created up front, but the two early exits below return null, not an empty
      // info, so callers must handle null.
      var info = new TechStatusInfoForPrinting();

      // The manager is loaded through the DLC manager of the extractor that was passed in. It
      // depends on that extractor's working context, not on the core object's.
      var businessLogicManager = user.WorkingContext.DlcManager.Load(Framework.Common.ConstantStrings.Tech.TOBusinessLogicManagerId) as Framework.BusinessLogic.TOBusinessLogicManager;

      if (businessLogicManager == null)
      {
        return null;
      }

      // Looks in the "CompileProperties" child container. If the business logic is not a service
      // provider or has no such child, rootPropContainer is null.
      var rootPropContainer = GetPropertyContainer(businessLogicManager.GetTOBusinessLogic(coreObject, false), "CompileProperties");

      if (rootPropContainer == null)
      {
        return null;
      }

      // Select only visible properties
      IEnumerable<IPropertyAdapter> propertyAdapters =
          ((IEnumerable<IPropertyAdapter>)rootPropContainer).Where(p => p.Browsable);

      //Gather the errors and warnings from the visible properties
      foreach (IPropertyAdapter propertyAdapter in propertyAdapters)
      {
        // A status that the adapter already reports is used as is. Otherwise a new TfRolloutInfo
        // is filled by the adapter's validator, using the root container as context; with no
        // validator it keeps its initial state.
        IErrorInfo errorInfo = Framework.Util.GetInterface<IErrorInfo>(propertyAdapter);
        if (errorInfo == null)
        {
          errorInfo = new Framework.TfRolloutInfo();

          IPropertyValidateValue validator = Framework.Util.GetInterface<IPropertyValidateValue>(propertyAdapter);

          if (validator != null)
          {
            PETypeDescriptorContext context = new PETypeDescriptorContext(rootPropContainer, propertyAdapter);

            validator.ValidateValue(propertyAdapter.PropertyValue, context, System.Globalization.CultureInfo.CurrentUICulture, errorInfo);
          }
        }

        // Only Warning and Error are collected; every other state is skipped. Each entry pairs the
        // property's localized name with the error description.
        switch (errorInfo.ErrorState)
        {
          case ErrorState.Warning:
            info.Warnings.Add(new KeyValuePair<String, String>
                              (Framework.Common.Extensions.GetLocalizedName(propertyAdapter, null).ToString(), errorInfo.ErrorDescription));
            break;
          case ErrorState.Error:
            info.Errors.Add(new KeyValuePair<String, String>
                              (Framework.Common.Extensions.GetLocalizedName(propertyAdapter, null).ToString(), errorInfo.ErrorDescription));
            break;
        }
      }

      return info;
    }

    #endregion GetErrorInfos

    #region GetPropertyContainer

    /// <summary>
    /// Get the property container fromplc's sub editor
    /// </summary>
    internal static IPropertyContainer GetPropertyContainer(IBusinessLogicObject logicObject, string containerName)
    {
      // A null logicObject, or one that is not an IServiceProvider, yields null here and so
      // returns null.
      IServiceProvider provider = logicObject as IServiceProvider;

      if (provider == null)
      {
        return null;
      }

      IPropertyContainer container =
        provider.GetService(typeof(IPropertyContainer)) as IPropertyContainer;

      if (container != null)
      {
        // If the root container has no entry named containerName, or that entry is not a
        // container, the as-cast gives null.
        IPropertyContainer tmp = container[containerName] as IPropertyContainer;
        return tmp;
      }

      return null;
    }

    #endregion GetPropertyContainer

    #endregion Methods
  }
}
