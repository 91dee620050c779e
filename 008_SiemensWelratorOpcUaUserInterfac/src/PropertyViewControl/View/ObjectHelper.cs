/*
 * Resolves object ids from the property view into core objects and config objects of the hardware
 * configuration. Ids are looked up through the navigation service of the OPC UA service loaded by
 * the working context's DLC manager. GetTarget then follows an object to its target, and the
 * basics facade turns a core object into a config object. The CpuCommon lookups scan a CPU's
 * linked elements and, for a failsafe element, switch to the core object named in its config data.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using System;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    internal static class ObjectHelper
    {
        /// <summary>
        /// Goes from id to looked-up object, to its target, to a config object; the result is null
        /// when the id text is empty, the lookup finds nothing or there is no target.
        /// </summary>
        internal static IConfigObject GetConfigObject(IWorkingContext workingContext, ObjectId coreObjectId)
        {
            IDlcManager dlcManager = workingContext?.DlcManager;
            var opcUaService = dlcManager?.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
            var opcBase = opcUaService?.GetService(typeof(IOpcUaService)) as OpcUaService;
            // The id is turned into text because the lookup takes a string; empty text ends the
            // call with null before the service is used.
            string coreObjectIdText = coreObjectId.ToString();
            if (coreObjectIdText.IsNullOrEmpty<char>())
                return null;

            ICoreObject sourceObject = opcBase.ServiceFactory.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(coreObjectIdText);
            ICoreObject targetObject = sourceObject?.GetTarget();
            IConfigObject configObject = null;
            if (targetObject != null)
                configObject = (dlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade)?.GetConfigObject(targetObject);
            return configObject;
        }

        /// <summary>
        /// Chains GetTargetCoreObject with the ICoreObject overload, so an unresolved id yields
        /// null.
        /// </summary>
        internal static ICoreObject GetCpuCommonCoreObject(IWorkingContext workingContext, ObjectId coreObjectId)
        {
            var coreObject = ObjectHelper.GetTargetCoreObject(workingContext, coreObjectId);
            return GetCpuCommonCoreObject(workingContext, coreObject);
        }

        /// <summary>
        /// Takes an already resolved core object, so unlike GetConfigObject it does no id lookup
        /// and no target step.
        /// </summary>
        internal static IConfigObject GetCpuCommonConfigObject(IWorkingContext workingContext, ICoreObject coreObject)
        {
            return (workingContext?.DlcManager?.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade)?.GetConfigObject(coreObject);
        }

        /// <summary>
        /// Same lookup as GetConfigObject, stopping at the target core object instead of converting
        /// it.
        /// </summary>
        internal static ICoreObject GetTargetCoreObject(IWorkingContext workingContext, ObjectId coreObjectId)
        {
            var opcUaService =
                (workingContext?.DlcManager?.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)?.
                        GetService(typeof(IOpcUaService)) as OpcUaService;

            string str = coreObjectId.ToString();
            if (str.IsNullOrEmpty<char>())
                return null;

            ICoreObject coreObjectService = opcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(str);
            return coreObjectService?.GetTarget();
        }

        /// <summary>
        /// Same as GetTargetCoreObject but returns the looked-up object itself, without following
        /// GetTarget.
        /// </summary>
        internal static ICoreObject GetCoreObject(IWorkingContext workingContext, ObjectId coreObjectId)
        {
            var opcUaService =
                (workingContext?.DlcManager?.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)?.
                        GetService(typeof(IOpcUaService)) as OpcUaService;

            string str = coreObjectId.ToString();
            if (str.IsNullOrEmpty<char>())
                return null;

            ICoreObject coreObjectService = opcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(str);
            return coreObjectService;
        }

        internal static ICoreObject GetCpuCommonCoreObject(IWorkingContext workingContext, ICoreObject cpu)
        {
            if (cpu == null)
            {
                return null;
            }

            // Returns on the first element whose subtype contains "CpuCommon"; later matches are
            // never examined, and no match gives null.
            foreach (ICoreObject item in cpu.GetLinkedObjects(HWObjectData.Elements))
            {
                string subType = item.GetSubType();
                if (subType.Contains("CpuCommon"))
                {
                    var attributeSet = item.GetAttributeSet(typeof(IConfigBaseData));
                    IConfigBaseData configBaseData = attributeSet?.As<IConfigBaseData>();

                    // An element without config data, or whose config type name lacks "Failsafe",
                    // is returned as it is.
                    if (configBaseData == null || !configBaseData.ConfigObjectTypeName.Contains("Failsafe"))
                    {
                        return item as ICoreObject;
                    }
                    else
                    {
                        // For a failsafe element, the core object id held in its config data is
                        // looked up and that object is returned, without following a target.
                        ICoreObject standardCpuCommonCoreObject = GetCoreObject(workingContext, configBaseData.CoreObject.Id);
                        return standardCpuCommonCoreObject;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Applies the same "Failsafe" substring test as above to the given object; an object
        /// without config data counts as not failsafe.
        /// </summary>
        internal static bool CpuIsFailsafe(ICoreObject cpuCoreObject)
        {
            var attributeSet = cpuCoreObject.GetAttributeSet(typeof(IConfigBaseData));
            IConfigBaseData configBaseData = attributeSet?.As<IConfigBaseData>();
            if (configBaseData == null)
                return false;
            return configBaseData.ConfigObjectTypeName.Contains("Failsafe");
        }
    }
}
