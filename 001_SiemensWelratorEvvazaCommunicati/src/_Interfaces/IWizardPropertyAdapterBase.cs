using System.ComponentModel;
using System.Windows.Forms;
using Siemens.Automation.Localization;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    #region Interfaces

    /// <summary>
    /// This interface:
    /// -provides PropertyAdapterBase with metadata specific to 
    /// Siemens.Welrator.Evvaza.Communications.Wizard.
    /// -// So we can set properties visibile / readonly / ... from the 
    /// DataBindingService
    /// </summary>
    public interface IWizardPropertyAdapterBase : IValidationPropertyAdapter, IPropertyValidateValue, INotifyBindingPropertyAdapter
    {
        /// <summary>
        /// Loops throu the binding list and call the refresh method.
        /// When no Value Changed the RefreshProperties Method
        /// will be utilized.
        /// </summary>>
        /// <param name="changeReason">changeReason</param>
        /// <param name="updateVisualProperties">
        /// Set [updateVisualProperties] to notify the 
        /// <see cref="Siemens.Automation.Localization.Presentation.PresentationPropertyContainer"/> 
        /// about the changed property.
        /// </param>
        /// <param name="errorInfo"></param>
        void Refresh(PropertyChangedReason changeReason, bool updateVisualProperties, IErrorInfo errorInfo);
        /// <summary>
        /// Online service that the adapter uses.
        /// </summary>
        void SetOnlineService(IWizardOnlineService onlineService);
        /// <summary>
        /// Returns true if the value is valid; otherwise details are written to errorInfo.
        /// </summary>
        bool ValidateValue(object inputValue, IErrorInfo errorInfo);

        /// <summary>
        /// ReadOnlyInternal, Browsable and Enable control how the property is shown and edited.
        /// </summary>
        bool ReadOnlyInternal { get; set; }
        bool Browsable { get; set; }
        bool Enable { get; set; }
        object Value { get; set; }
        /// <summary>
        /// Marks the adapter as changed.
        /// </summary>
        bool AdapterChanged { get; set; }
    }

    #endregion
}
