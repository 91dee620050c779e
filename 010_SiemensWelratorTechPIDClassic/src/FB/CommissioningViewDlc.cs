/*
 * Blocks closing or taking offline a commissioning view while a manual-mode property is still set
 * during monitoring. OnCanGoOffline and CanClose both call GetResponse, which brings the view
 * forward and asks the user through FeedbackService; a NO answer vetoes the action. SetViewContext
 * and Close notify the domain object, which is cast from the view's business logic, when the view
 * loads and closes.
 */
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Welrator.Tech.Framework.Property;
using System.Windows.Forms;
using Siemens.Welrator.Tech.PIDClassic.Resources;
using Siemens.Welrator.Tech.PIDClassic.FB.HelperClass;
namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    internal class CommissioningViewDlc<T> : TfpAbstractViewDlc<T> where T : Control, new()    
    {
        /// <summary>
        /// Set once by the constructor; ViewPrintAllowed returns it unchanged.
        /// </summary>
        private bool _isViewPrintAllowed;

        /// <summary>
        /// With the default empty property name, IsManualModeStillRunning always returns false, so
        /// closing and going offline are never prompted.
        /// </summary>
        protected CommissioningViewDlc(bool isViewPrintAllowed = false, string responsibleManualModeProperty = "")            
        {
            SetIsViewPrintAllowed(isViewPrintAllowed);
            SetResponsibleManualModeProperty(responsibleManualModeProperty);
        }

        private void SetIsViewPrintAllowed(bool value)
        {
            _isViewPrintAllowed = value;
        }

        private bool GetIsViewPrintAllowed()
        {
            return _isViewPrintAllowed;
        }


        private string _responsibleManualModeProperty = string.Empty;
        private void SetResponsibleManualModeProperty(string value)
        {
            _responsibleManualModeProperty = value;
        }

        private string GetResponsibleManualModeProperty()
        {
            return _responsibleManualModeProperty;
        }

        /// <summary>
        /// Hides the base property with a cast, so it throws InvalidCastException if the business
        /// logic object is not a DomainClass.
        /// </summary>
        protected DomainClass DomainClass
        {
            get
            {
                return (DomainClass) base.DomainClass;
            }
        }

        /// <summary>
        /// A null response means manual mode was not detected or no feedback service loaded, so
        /// control falls through to the base check.
        /// </summary>
        protected override bool OnCanGoOffline(ICoreObject coreObject)
        {
            var messageCell = GetResponse();
            if (messageCell != null)
            {
                if (messageCell.ConfirmationResult.Equals(ConfirmationResult.NO))
                    return false;
            }

            return base.OnCanGoOffline(coreObject);                
        }

        /// <summary>
        /// Applies the same NO-answer veto as OnCanGoOffline, here to closing the view.
        /// </summary>
        public override bool CanClose()
        {
            var messageCell = GetResponse();
            if (messageCell != null)
            {
                if (messageCell.ConfirmationResult.Equals(ConfirmationResult.NO))
                    return false;
            }

            return base.CanClose();                
        }

        public override bool ViewPrintAllowed()
        {
            return GetIsViewPrintAllowed();
        }

        /// <summary>
        /// Activates the frame only when one exists and the view is not currently visible.
        /// </summary>
        private void GoActive()
        {
            if (ViewFrame != null && !Visible)
            {
                ViewFrame.Activate(true);             
            }
        }

        /// <summary>
        /// Returns null unless manual mode is detected, and only then does it activate the view and
        /// show the prompt.
        /// </summary>
        private IMessageCell GetResponse()
        {
            IMessageCell response = null;

            if (IsManualModeStillRunning(GetResponsibleManualModeProperty()))
            {
                GoActive();
                response = ShowIsInManualModeMessageBox();
            }
            return response;
        }

        /// <summary>
        /// GetDbName is safe here only because this is reached after IsCoreObjectValid succeeded;
        /// the name fills the message's single parameter.
        /// </summary>
        private IMessageCell ShowIsInManualModeMessageBox()
        {
            return FeedbackService.WriteFeedbackMessage(FeedbackService.Messages.CommissioningStillInManualMode,
                DisplayStrategy.ShowInfo, WorkingContext,
                new MessageCellParameters(null, new object[] { GetDbName() }),
                Common.TitleCloseTechEditor);            
        }

        /// <summary>
        /// All conditions must hold, e.g. a property value of true while IsMonitoring is false
        /// gives false; both values are unboxed straight to bool.
        /// </summary>
        protected virtual bool IsManualModeStillRunning(string manualModeProperty)
        {
            var result = false;

            if (IsCoreObjectValid() && !string.IsNullOrEmpty(manualModeProperty))
            {
                var manOutput = (ITfpProperty)PropertyContainer[manualModeProperty];

                var domain = (DomainClass)GetService(typeof(IBusinessLogicObject));
                if (manOutput.HasValue && (bool)manOutput.Value && (bool)domain.IsMonitoring)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Deleted, deleting and TRef objects all count as invalid, as does a missing core object.
        /// </summary>
        private bool IsCoreObjectValid()
        {
            bool result = false;
            var coreObject = GetCoreObject();
            if (coreObject != null)
            {
                result = !coreObject.IsDeleted && !coreObject.IsDeleting && !coreObject.IsTRef;
            }
            return result;
        }

        private ICoreObject GetCoreObject()
        {
            return GetService(typeof(ICoreObject)) as ICoreObject;
        }

        private string GetDbName()
        {
            return ((ICoreAttributes)GetCoreObject().GetAttributeSet(typeof(ICoreAttributes))).Name;
        }
        
        /// <summary>
        /// ViewLoad runs only after the base has set the view context.
        /// </summary>
        public override void SetViewContext()
        {                        
            base.SetViewContext();            
            DomainClass.ViewLoad();            
        }

        /// <summary>
        /// The trace is disposed and the domain notified before the base close; both steps are
        /// skipped when no business logic object exists.
        /// </summary>
        public override void Close()
        {
            if (BusinessLogicObject != null)
            {
                var domain = (DomainClass) BusinessLogicObject;
                domain.DisposeTrace();
                domain.ViewClosed();
            }
            base.Close();
        }
    }
}
