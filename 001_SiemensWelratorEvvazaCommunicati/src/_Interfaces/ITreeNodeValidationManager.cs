using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// Implementations of this interface provide the necessary functionality for the validation-icons in the property tree
    /// To update the icon of the tree node the ITreeNodeValidationManager.UpdateValidationdmust be called
    /// </summary>
    public interface ITreeNodeValidationManager : IPropertyAdapter
    {
        /// <summary>
        /// Icons for the unvalidated, valid and error states.
        /// </summary>
        void SetIcons(System.Drawing.Icon defaultIcon, System.Drawing.Icon validIcon, System.Drawing.Icon errorIcon);
        /// <summary>
        /// Validates this node; the next method validates the nodes it depends on.
        /// </summary>
        void UpdateValidation();
        void UpdateDepensValidation();

        /// <summary>
        /// Switches validation on or off.
        /// </summary>
        bool CanDoValidation
        {
            get;
            set;
        }

        /// <summary>
        /// Registers adapters and dependent managers whose results are included; Clear removes
        /// them.
        /// </summary>
        void AddIValidionPropertyAdapter(IValidationPropertyAdapter validationPropertyAdapter);
        void AddDependsITreeNodeValidationManager(ITreeNodeValidationManager treeNodeValidationManager);
        void Clear();
    }
}
