using System;
using System.Collections.Generic;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    internal static class WizardSubstituteUtilities
    {
        /// <summary>
        /// Returns if the object is of given type
        /// </summary>
        /// <param name="source">Object which is to be checked for given type</param>
        /// <param name="baseType">Type to check</param>
        /// <returns>true if object is child of given type else false</returns>
        internal static bool IsKindOf(ICoreObject source, Type baseType)
        {
            // A null object or type is treated as "not of that kind" instead of throwing.
            if ((source == null) || (baseType == null))
            {
                return false;
            }

            // An object may report no type info; that case also counts as "not of that kind".
            IObjectTypeInfo sourceType = source.GetObjectType();
            if (sourceType == null)
            {
                return false;
            }

            // An exact match on the full type name is tried first; IsTypeOf then covers derived
            // types.
            return sourceType.FullName.Equals(baseType.ToString()) || sourceType.IsTypeOf(baseType);
        }

        /// <summary>
        /// Returns if the object is in substitute operational mode
        /// </summary>
        /// <param name="evvazaBasicsFacade">Facade used to get the lean config object</param>
        /// <param name="checkObject">Object which is to be checked</param>
        /// <returns>true if object is a substitute object else false</returns>
        internal static bool IsSubstituteObject(IEvvazaBasicsFacade evvazaBasicsFacade, ICoreObject checkObject)
        {
            // Missing inputs are reported as "not a substitute" rather than raising an error.
            if ((evvazaBasicsFacade == null) || (checkObject == null))
            {
                return false;
            }

            ILeanConfigObject leanObject = evvazaBasicsFacade.GetLeanConfigObject(checkObject);
            // OperationalMode is a flag set, so the Substitute bit is tested by itself and any
            // other flags set alongside it are ignored. An object with no lean config counts as
            // not a substitute.
            return leanObject != null && ((leanObject.ConfigObject.OperationalMode & OperationalMode.Substitute) == OperationalMode.Substitute);
        }

        /// <summary>
        /// Adds the content of source list to the target list.
        /// </summary>
        /// <param name="source">Source list</param>
        /// <param name="target">Target list</param>
        private static void AddList(IList<ICoreObject> source, IList<ICoreObject> target)
        {
            if ((source == null) || (target == null))
            {
                return;
            }

            int count = source.Count;
            for (int i = 0; i < count; i++)
            {
                // Duplicates are not filtered out, so an item reached twice is added twice. This
                // only repeats a check and does not change the result.
                target.Add(source[i]);
            }
        }

        /// <summary>
        /// Finds the linked objects based on relationId
        /// </summary>
        /// <param name="coreObject">Object to search for linked objects</param>
        /// <param name="relationId">relation id</param>
        /// <returns>List of linked objects</returns>
        private static IList<ICoreObject> GetLinkedObjects(ICoreObject coreObject, int relationId)
        {
            // Always returns a list, never null; the list is empty when coreObject is null.
            IList<ICoreObject> objects = new List<ICoreObject>();

            if (coreObject == null)
            {
                return objects;
            }

            // The linked objects are copied into a plain list before the collection is disposed,
            // so the caller never holds on to the disposed collection.
            using (ICoreObjectCollection linkedObjects = coreObject.GetLinkedObjects((RelationId)relationId))
            {
                int count = linkedObjects.Count;
                for (int i = 0; i < count; i++)
                {
                    objects.Add(linkedObjects[i]);
                }
            }

            return objects;
        }

        /// <summary>
        /// Returns if the given object is having substitute object (or is a substitute object) 
        /// in context of networked devices. Checks for the given object as project, device or device item.
        /// </summary>
        /// <param name="evvazaBasicsFacade">Facade used to get the lean config objects</param>
        /// <param name="coreObject">Core Object</param>
        /// <returns>if the given object is having substitute object (or is a substitute object) </returns>
        internal static bool HasSubstituteObject(IEvvazaBasicsFacade evvazaBasicsFacade, ICoreObject coreObject)
        {
            // An object that is none of the three kinds handled below leaves this list empty, and
            // the method then returns false.
            IList<ICoreObject> deviceItems = new List<ICoreObject>();

            // The order of these checks matters: the first matching kind wins, so an object that
            // matched more than one of them would be handled as the earliest.
            if (IsKindOf(coreObject, typeof(ProjectData)))
            {
                // project
                IQueryExpression devicesQueryExpr = coreObject.Context.CreateQuery(
                    "USING Siemens.Welrator.HwConfiguration.Model SELECT devices.OBJECTS FROM DERIVED(ConfigDeviceData) devices");
                IList<ICoreObject> configDevices = new List<ICoreObject>();
                // The query result is copied out and disposed before any links are followed, so
                // the query collection is not held open during the later lookups.
                using (ICoreObjectCollection queryResult = coreObject.Context.GetCoreObjectCollection(devicesQueryExpr))
                {
                    foreach (ICoreObject config in queryResult)
                    {
                        configDevices.Add(config);
                    }
                }

                int configDevicesCount = configDevices.Count;
                for (int i = 0; i < configDevicesCount; i++)
                {
                    // For a project, the Elements links of every device found by the query are
                    // gathered into one list.
                    AddList(GetLinkedObjects(configDevices[i], (int)DeviceData.Elements), deviceItems);
                }
            }
            else if (IsKindOf(coreObject, typeof(DeviceData)))
            {
                // device
                deviceItems = GetLinkedObjects(coreObject, (int)DeviceData.DeviceItems);
            }
            else if (IsKindOf(coreObject, typeof(DeviceItemData)))
            {
                // device item
                deviceItems.Add(coreObject);
            }

            // Stops at the first substitute found. An empty list, for example a project with no
            // devices, gives false.
            int configDeviceuCount = deviceItems.Count;
            for (int i = 0; i < configDeviceuCount; i++)
            {
                ICoreObject item = deviceItems[i];
                if (IsSubstituteObject(evvazaBasicsFacade, item))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
