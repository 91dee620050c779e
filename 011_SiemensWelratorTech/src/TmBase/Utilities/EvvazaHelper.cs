/*
 * Helpers for reaching hardware configuration objects and their attributes. TryGetConfigBase and
 * GetConfigObject map browsable or core objects to an IConfigBase through the facade loaded by the
 * DLC manager. GetMddPropertyAdapters runs an edit action to get property adapters, and
 * GetObjectByAddress calls a named method on a config object. The TryGet methods build "Xdd:"
 * attribute paths and report success through AttributeAccessCode.IsOkay rather than through
 * exceptions.
 */
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace Siemens.Welrator.Tech.TmBase.Utilities
{
  /// <summary>
  /// Static class with utility methods for basics development API (EvvazaBasics.dll)
  /// </summary>
  [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:EvvazaHelper must begin with a field, property or constructor")]
  public static class EvvazaHelper
  {
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1600:Elements must be documented", Justification = "Reviewed. Suppression is OK here.")]
    public static bool TryGetConfigBase(this IBrowsable browsable, out IConfigBase configBase)
    {
      // A Submodule always returns true, even when its ConfigObject is null.
      if (browsable is TechModules.HardwareInterface.ObjectPicker.Submodule submodule)
      {
        configBase = submodule.ConfigObject;
        return true;
      }

      configBase = browsable as IConfigBase;

      if (configBase != null)
      {
        return true;
      }

      IDomainContext domainContext = browsable as IDomainContext;

      // Input that is neither a domain context nor a core object is traced as an error and
      // rejected.
      if (domainContext == null && !(browsable is ICoreObject))
      {
        Trace.TraceError("EvvazaHelper.TryGetConfigBase(...): Parameter 'browsable' implements neither IDomainContext nor ICoreObject interface");

        return false;
      }

      // For a domain context, its ModelRepresentation is used. If that is not an ICoreObject,
      // configBase stays null and the method returns false.
      ICoreObject coreObject = (domainContext != null ? domainContext.ModelRepresentation : browsable) as ICoreObject;

      if (coreObject != null)
      {
        configBase = GetConfigObject(coreObject);
      }

      return configBase != null;
    }
    
    /// <summary>
    /// Return the <see cref="IConfigBase">config object</see> for the given <see cref="ICoreObject">core object</see>
    /// </summary>
    public static IConfigBase GetConfigObject(ICoreObject coreObject)
    {
      if (coreObject == null)
      {
        throw new ArgumentNullException("coreObject");
      }

      // The core object's Context must be an IDlc, or this cast throws. If the facade cannot be
      // loaded, the method returns null instead of throwing.
      IEvvazaBasicsFacade facade = ((IDlc)coreObject.Context).WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;

      if (facade == null)
      {
        return null;
      }

      return facade.GetConfigObject(coreObject);
    }

    public static IPropertyContainer GetMddPropertyAdapters(IConfigBase device, Dictionary<string, string> mddNames)
    {
      if (device == null)
      {
        throw new ArgumentNullException("device");
      }

      if (mddNames == null)
      {
        throw new ArgumentNullException("mddNames");
      }

      // The edit action data contains the information about the device
      IEditActionData editActionData = device.EvvazaBasicsFacade.CreateEditActionData();

      // The action manager executes the action
      IActionManager actionManager = device.EvvazaBasicsFacade.CreateEditActionManager();

      // initial the edit action data
      editActionData.Init(device.EvvazaBasicsFacade.FeedbackService.DefaultContext, "SelectedProperties");

      // add the device to the edit action data
      IActionDataEditItem actionDataEditItem = editActionData.AddItemToEdit(device);

      // Entries with a null or empty key are skipped. Each key is requested as an adapter together
      // with its paired value. Init and AddItemToEdit must run before these requests.
      foreach (KeyValuePair<string, string> info in mddNames)
      {
        if (!string.IsNullOrEmpty(info.Key))
        {
          actionDataEditItem.AddPropertyAdapterRequest(info.Key, info.Value);
        }
      }

      ActionReturnCode actionExecutionResult = actionManager.Execute(editActionData);

      // Any return code other than Success gives null, so a partial result is never returned.
      if (actionExecutionResult.Equals(ActionReturnCode.Success))
      {
        return editActionData.PropertyContainer;
      }

      return null;
    }

    [CanBeNull]
    public static IPropertyAdapter GetMddPropertyAdapter(this IConfigBase device, string mddName)
    {
      // The one name is used as both key and value, then looked up in the returned container by
      // that name.
      IPropertyContainer container = GetMddPropertyAdapters(device, new Dictionary<string, string> { { mddName, mddName } });

      if (container != null)
      {
        return container[mddName];
      }

      return null;
    }

    [CanBeNull]
    public static IConfigBase GetObjectByAddress(IConfigBase target, uint laddr)
    {
      // A null target, or one whose OperationalMode has the Disarmed flag set, returns null before
      // any method is called.
      if (target == null || (target.OperationalMode & OperationalMode.Disarmed) != 0)
      {
        return null;
      }

      IMethodData method = target.EvvazaBasicsFacade.CreateMethodData();

      if (method == null)
      {
        return null;
      }

      method.Name = "LAddressGetObjectByAddress";
      method.Arguments["Address"] = laddr;

      // The target must also be an IConfigObject, or this cast throws. A failed call, or a return
      // value that is not an IConfigBase, gives null.
      if (!((IConfigObject)target).BaseActions.CallMethod(method))
      {
        return null;
      }

      return method.ReturnValue as IConfigBase;
    }

    public static int GetArrayLength(this IConfigObject configObject, string arrayAttributeName)
    {
      uint numberOfElements;
      // For "Foo" the path is "Xdd:Foo/NUMBER_OF_ELEMENTS". If it cannot be read, the method
      // returns -1.
      if (!configObject.TryGetAttributeValue(string.Format("Xdd:{0}/NUMBER_OF_ELEMENTS", arrayAttributeName), out numberOfElements)) return -1;
      return (int)numberOfElements;
    }

    public static bool TryGetAttributeValue<T>(this IConfigObject configObject, string attributeName, out T attributeValue)
    {
      if (configObject == null)
        throw new ArgumentNullException("configObject");
      IAttributeAccess attributeAccess = configObject.AttributeAccess;
      AttributeAccessCode code = new AttributeAccessCode();
      // default(T) is passed as the fallback value. Success comes only from the code's IsOkay, not
      // from the value.
      attributeValue = attributeAccess.GetAnyAttribute<T>(attributeName, code, default(T));
      return code.IsOkay;
    }

    public static bool TryGetArrayAttributeValue<T>(this IConfigObject configObject, string attributeName, int index, out T attributeValue)
    {
      if (configObject == null)
        throw new ArgumentNullException("configObject");

      attributeValue = default(T);

      // A negative index, an array that cannot be read, or an index at or beyond Length all return
      // false with default(T). Otherwise the element is read as "Name[index]", for example
      // "Foo[2]".
      if (index < 0)
        return false;

      IAttributeAccess attributeAccess = configObject.AttributeAccess;
      AttributeAccessCode code = new AttributeAccessCode();
      IArrayAccess<T> attribute = attributeAccess.GetArrayAttribute<T>(attributeName, code);
      if (!code.IsOkay || attribute.Length <= index)
        return false;

      return configObject.TryGetAttributeValue(string.Format("{0}[{1}]", attributeName, index), out attributeValue);
    }

    public static bool TryGetLaddr(this IConfigObject configObject, out uint laddr)
    {
      // "AsLADDR" is tried first. "Laddr" is read only if that fails, and its result then
      // overwrites laddr.
      return configObject.TryGetAttributeValue("AsLADDR", out laddr) || configObject.TryGetAttributeValue("Laddr", out laddr);
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public static bool IsEnumOptionAvailable(this IConfigObject configObject, string attributeName, uint enumValue, int? arrayIndex)
    {
      if (configObject == null || attributeName == null)
        return false;

      // For "Mode" with enumValue 5, the path is "Xdd:Mode/Enumerated(5)". With arrayIndex 2 it
      // becomes "Xdd:Mode/ELEMENTS[2]/Enumerated(5)".
      string attributePath = string.Format(
        "Xdd:{0}{1}/Enumerated({2})", attributeName, arrayIndex.HasValue ? "/ELEMENTS[" + arrayIndex + "]" : string.Empty, enumValue);

      AttributeAccessCode code = new AttributeAccessCode();
      // The value that is read is discarded; only whether the access succeeded counts.
      configObject.AttributeAccess.GetGenericAttribute(attributePath, code);

      return code.IsOkay;
    }

    public static T GetGenericAttribute<T>([NotNull]this IAttributeAccess attributeAccess, [NotNull]string hwPropertyName, [NotNull]string attributeName)
    {
      if (attributeAccess == null)
      {
        throw new ArgumentNullException("attributeAccess");
      }

      if (hwPropertyName == null)
      {
        throw new ArgumentNullException("hwPropertyName");
      }

      if (attributeName == null)
      {
        throw new ArgumentNullException("attributeName");
      }

      // "Channel[3]" with attributeName "Min" becomes "Xdd:Channel/ELEMENTS[3]/Min", and a plain
      // "Channel" becomes "Xdd:Channel/Min".
      Match index = Regex.Match(hwPropertyName, @"(?<name>\w+)\[(?<index>\d+)]");
      string path = string.Format("Xdd:{0}/{1}",
                                  index.Success ? index.Groups["name"] + "/ELEMENTS[" + index.Groups["index"] + "]" : hwPropertyName,
                                  attributeName);
      AttributeAccessCode code = new AttributeAccessCode();

      // The access code is not checked here; the result is simply cast to T.
      return (T)attributeAccess.GetGenericAttribute(path, code);
    }
  }
}
