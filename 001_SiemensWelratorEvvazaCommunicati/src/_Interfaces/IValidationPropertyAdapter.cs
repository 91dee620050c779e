using System;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// Adds the possibility to signal property-validation to a IPropertyAdapter
    /// </summary>
    public interface IValidationPropertyAdapter : IPropertyAdapter
    {
        /// <summary>
        /// Indicates if the the PropertyAdapter is valid
        /// when this gets true the PropertyValidated-Event will be raised
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Indicates if the value of the PropertyAdapter has changed since the last validation
        /// </summary>
        bool Changed { get; }

        /// <summary>
        /// Indicates not to recervalidated the value, restore last validation result.
        /// the PropertyValidated-Event will be raised
        /// </summary>
        bool IgnoreValidation { get; set; }

        /// <summary>
        /// Gets or sets whether the value is always checked.
        /// </summary>
        bool AlwaysCheckValue { get; set; }


        /// <summary>
        /// Event that is raized whenever a validation occurrs
        /// Also raises when the PropertyAdapted Value is valid
        /// </summary>
        event EventHandler PropertyValidated;
    }
}
