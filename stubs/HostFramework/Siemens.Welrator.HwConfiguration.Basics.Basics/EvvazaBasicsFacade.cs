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

        private class LeanConfigObject : ILeanConfigObject
        {
            private readonly ICoreObject m_CoreObject;

            public LeanConfigObject(ICoreObject coreObject)
            {
                m_CoreObject = coreObject;
            }

            public OperationalModes OperationalMode
            {
                get
                {
                    object value = (m_CoreObject as CoreObject)?.GetAttribute("OperationalMode");
                    return value == null ? OperationalModes.Off : (OperationalModes)Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
