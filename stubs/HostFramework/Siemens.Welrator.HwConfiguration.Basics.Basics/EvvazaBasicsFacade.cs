// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>
    /// The hardware-configuration facade: the configuration view of a project object, read from the
    /// object's attributes (OperationalMode, a number).
    /// </summary>
    public class EvvazaBasicsFacade : IEvvazaBasicsFacade
    {
        public ILeanConfigObject GetLeanConfigObject(ICoreObject coreObject)
        {
            return coreObject == null ? null : new LeanConfigObject(coreObject);
        }

        public IConfigBase GetConfigObject(ICoreObject coreObject)
        {
            return GetLeanConfigObject(coreObject);
        }

        public Siemens.Automation.CommonServices.IFeedbackService FeedbackService
        {
            get { throw new NotSupportedException("The stand-in facade holds no feedback service."); }
        }

        public ILinkNavigator LinkNavigator
        {
            get { throw new NotSupportedException("The stand-in facade holds no link navigator."); }
        }

        public IActionManager CreateEditActionManager()
        {
            throw new NotSupportedException("The stand-in holds no edit actions.");
        }

        public IEditActionData CreateEditActionData()
        {
            throw new NotSupportedException("The stand-in holds no edit actions.");
        }

        public IMethodData CreateMethodData()
        {
            throw new NotSupportedException("The stand-in holds no method data.");
        }

        /// <summary>The configuration view of a project object; its operational mode is the object's attribute OperationalMode.</summary>
        private class LeanConfigObject : ILeanConfigObject
        {
            public LeanConfigObject(ICoreObject coreObject)
            {
                CoreObject = coreObject;
            }

            public ICoreObject CoreObject { get; }

            public IConfigBase ConfigObject => this;

            public OperationalMode OperationalMode
            {
                get
                {
                    object value = (CoreObject as CoreObject)?.GetAttribute("OperationalMode");
                    return value == null ? OperationalMode.None : (OperationalMode)Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            public IAttributeAccess AttributeAccess => throw new NotSupportedException("The stand-in configuration holds no attribute access.");

            public IBaseActions BaseActions => throw new NotSupportedException("The stand-in configuration holds no actions.");

            public ITypeAttributes ConfigObjectType => throw new NotSupportedException("The stand-in configuration holds no type attributes.");

            public IEvvazaEvents Events => throw new NotSupportedException("The stand-in configuration raises no events.");

            public IEvvazaBasicsFacade EvvazaBasicsFacade => new EvvazaBasicsFacade();

            public ILinkAccess LinkAccess => throw new NotSupportedException("The stand-in configuration holds no links.");

            public Siemens.Automation.Basics.DataBinding.IPropertyContainer GetMddPropertyAdapters(System.Collections.Generic.IDictionary<string, string> nameAssociation)
            {
                throw new NotSupportedException("The stand-in configuration holds no property adapters.");
            }
        }
    }
}
