/*
 * Palette that collects author and comment text for a new server interface and reports their
 * validity to the parent control. When a text box loses focus, its text is copied to the parent's
 * Author or Comments property. On validating, the text length is checked against its limit; when
 * it is exceeded, an error rollout and the error colour are shown. The combined validity flag is
 * then pushed to the parent before the parent re-evaluates its buttons. The author box gets a tool
 * tip whose text comes from a resource key built from the control name.
 */
using System;
using JetBrains.Annotations;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.OnlineHelp;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Theming;
using Siemens.Automation.UI.Themes;
using Siemens.Welrator.OpcUa.Headers;
using Siemens.Welrator.OpcUa.BusinessLogic;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
    /// <summary>
    /// Author, Version and Comment for a newly created Server Interface
    /// </summary>
    class NewServerInterfaceDetailsPalette : Palette
    {
        /// <summary>
        /// Receives the entered texts and the AdditionalInfoIsValid flag, and re-evaluates its
        /// buttons when asked.
        /// </summary>
        private readonly IParentControl m_ParentControl;

        // Lengths 
        private const Int32 AuthorMaxLength = 125;
        /// <summary>
        /// Character limits: longer text fails validation, while text of exactly the limit passes.
        /// </summary>
        private const Int32 CommentMaxLength = 256;

        /// <summary>
        /// The flags start true so an untouched palette counts as valid; EvaluateButtonState
        /// combines all three.
        /// </summary>
        private Boolean m_CommentIsValid = true;
        private Boolean m_AuthorIsValid = true;
        private Boolean m_VersionIsValid = true;
        /// <summary>
        /// Provider that the tool tip item is registered with in AddToolTip.
        /// </summary>
        private readonly TipInfoProvider m_TipInfoProvider = new TipInfoProvider();
        private ToolTipInfo m_ToolTipInfoItem;
        /// <summary>
        /// Last error rollout shown for each box; it is hidden at the start of that box's next
        /// validation.
        /// </summary>
        private RolloutInfo m_AuthorRollout;
        private RolloutInfo m_CommentRollout;

        #region Constructor

        //-----------------------------------------------------------------
        // Constructor
        //-----------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public NewServerInterfaceDetailsPalette(IParentControl parent)
        {
            // Get the parent control
            m_ParentControl = parent;
            // Marked valid up front, since both boxes start empty and within their limits.
            m_ParentControl.AdditionalInfoIsValid = true;

            InitializeComponent();   
         
            AddToolTip(m_TextBoxAuthor);
            // Applied after InitializeComponent so it reaches the controls created there.
            UIHelper.ApplyFix(Controls);

            // Replaces the label texts with multi-language strings after the resources have been
            // applied.
            InitControlTexts();
        }

        #endregion

        #region Properties

        //-----------------------------------------------------------------
        // Property
        //-----------------------------------------------------------------
        public Siemens.Automation.UI.Controls.TextBox TextBoxComment => m_TextBoxComment;

        public Siemens.Automation.UI.Controls.TextBox TextBoxAuthor => m_TextBoxAuthor;

        #endregion

        #region Methods

        #region CommentText

        //-----------------------------------------------------------------
        // Leave event handler for all textboxes
        //-----------------------------------------------------------------
        /// <summary>
        /// Event-Handler for all textboxes
        /// </summary>
        [UsedImplicitly]
        private void TextBox_Leave(object sender, EventArgs e)
        {
            // Dispatches on the control Name set in InitializeComponent, so those names and these
            // cases must match; any other sender changes nothing.
            switch ((sender as Control)?.Name)
            {
                case "textBoxComment":
                    m_ParentControl.Comments = m_TextBoxComment.Text;
                        break;
                case "textBoxAuthor":
                    m_ParentControl.Author = m_TextBoxAuthor.Text;
                    break;
            }            
        }

        #endregion

        #region Events

        #region Validating Events

        [UsedImplicitly]
        private void TextBoxAuthor_Validating(object sender, CancelEventArgs e)
        {
            // The previous rollout is hidden first, so at most one is shown for the author box.
            m_AuthorRollout?.HideRollOutTip();

            // For example, 126 characters fails and 125 passes.
            if (TextBoxAuthor.Text.Length > AuthorMaxLength)
            {
                m_AuthorRollout = CreateErrorRolloutInfo(TextBoxAuthor, AuthorMaxLength, "msg_ExceededCharacterLimit");
                m_AuthorRollout?.ShowRollOutTip(TextBoxAuthor);

                m_AuthorIsValid = false;
            }
            else
            {
                // Restores the normal theme font colour that CreateErrorRolloutInfo replaced with
                // the error colour.
                TextBoxAuthor.ForeColor = ThemeManager.Instance.GetTheme().Color.Font;
                m_AuthorIsValid = true;
            }

            // The parent is informed after every validation, pass or fail; e.Cancel is not set
            // here, so focus can still leave the box.
            EvaluateButtonState(sender, e);
        }

        //-----------------------------------------------------------------
        // Validating event handler 
        //-----------------------------------------------------------------
        [UsedImplicitly]
        private void TextBoxComment_Validating(object sender, CancelEventArgs e)
        {
            m_CommentRollout?.HideRollOutTip();

            // Same rule as for the author box with the limit of 256, so 257 characters fails.
            if (TextBoxComment.Text.Length > CommentMaxLength)
            {
                m_CommentRollout = CreateErrorRolloutInfo(TextBoxComment, CommentMaxLength, "msg_ExceededCharacterLimit");
                m_CommentRollout.ShowRollOutTip(TextBoxComment);

                m_CommentIsValid = false;
            }
            else
            {
                TextBoxComment.ForeColor = ThemeManager.Instance.GetTheme().Color.Font;
                m_CommentIsValid = true;
            }

            EvaluateButtonState(sender, e);
        }
        #endregion

        #endregion

        #endregion

        #region Control Texts

        void InitControlTexts()
        {
            // Resource keys are resolved against this palette's type.
            m_LabelComment.MultiLanguageText = new MultiLanguageString("labelComment.Text", GetType());
            m_LabelHeaderAuthor.MultiLanguageText = new MultiLanguageString("labelHeaderAuthor.Text", GetType());
        }

        #endregion

        #region ToolTip

        //-----------------------------------------------------------------
        // AddToolTip()
        //-----------------------------------------------------------------
        private void AddToolTip(Control control)
        {
            // Connects a new tool tip item to the control, routes its requests to OnToolTipRequest
            // and registers it with the provider; the field keeps the most recent item.
            m_ToolTipInfoItem = new ToolTipInfo();
            m_ToolTipInfoItem.AutoConnect(control);            
            m_ToolTipInfoItem.ToolTipInfoRequest += OnToolTipRequest;
            m_TipInfoProvider.Register(m_ToolTipInfoItem);
        }

        //-----------------------------------------------------------------
        // OnToolTipRequest()
        //-----------------------------------------------------------------
        private void OnToolTipRequest(object sender, ToolTipInfoEventArgs e)
        {
            // Requests from senders that are not controls get no text.
            if (!(sender is Control senderControl))
            {
                return;
            }          
            
            // The key is toolTip_ plus the control name with its first letter upper-cased, so
            // textBoxAuthor gives toolTip_TextBoxAuthor; the author limit is passed as the format
            // argument.
            m_ToolTipInfoItem.ToolTipStandardText = new MultiLanguageString(
                "toolTip_" + senderControl.Name.First().ToString().ToUpper() + senderControl.Name.Substring(1)
                , typeof(Siemens.Welrator.OpcUa.Resources.NewServerInterfaceDialog)
                , AuthorMaxLength.ToString()
                ).ToString();

            e.ToolTipText = m_ToolTipInfoItem.ToolTipStandardText;
            e.FixedFormattedTipInfo = m_ToolTipInfoItem.CascadedTipInfo;
        }

        #endregion

        #region EvaluationExpressions

        //-----------------------------------------------------------------
        // EvaluateButtonState
        //-----------------------------------------------------------------
        private void EvaluateButtonState(object sender, CancelEventArgs e)
        {
            // All three flags must hold for the additional info to count as valid.
            m_ParentControl.AdditionalInfoIsValid = m_AuthorIsValid && m_VersionIsValid && m_CommentIsValid;
            m_ParentControl.EvaluateButtonState(sender, e);            
        }

        //-----------------------------------------------------------------
        // CreateErrorRolloutInfo()
        //-----------------------------------------------------------------
        private RolloutInfo CreateErrorRolloutInfo(Control control, object constraint, string msg)
        {
            // The message key is resolved from the dialog's resources with the limit as its
            // argument and marked with the error state.
            var rolloutInfo = new RolloutInfo(
                new MultiLanguageString(msg, typeof(Siemens.Welrator.OpcUa.Resources.NewServerInterfaceDialog), constraint)
                , ErrorState.Error);
            
            // Side effect: the box text turns the theme's error colour until a later validation of
            // that box passes.
            control.ForeColor = ThemeManager.Instance.GetTheme().Color.Error;

            return rolloutInfo;
        }

        #endregion        

        #region Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // The designer component container is disposed only when disposing; the base disposal
            // runs in both cases.
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and texts come from resources keyed by control name, and the Validating and Leave
        /// handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(GetType());
            m_PanelChild = new Siemens.Automation.UI.Controls.Panel();
            m_TextBoxAuthor = new Siemens.Automation.UI.Controls.TextBox();
            m_LabelHeaderAuthor = new Siemens.Automation.UI.Controls.Label();
            m_TextBoxComment = new Siemens.Automation.UI.Controls.TextBox();
            m_LabelComment = new Siemens.Automation.UI.Controls.Label();
            SuspendLayout();
            m_PanelChild.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_TextBoxAuthor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_TextBoxComment)).BeginInit();
            // 
            // NewServerInterfaceDetailsPalette
            // 
            resources.ApplyResources(this, "NewBlockDetailsPalette");
            ChildContainer = m_PanelChild;
            ContainerHeight = 162;
            Controls.Add(m_PanelChild);
            Name = "NewBlockDetailsPalette";
            // 
            // m_PanelChild
            // 
            m_PanelChild.AllowDrop = true;
            resources.ApplyResources(m_PanelChild, "panelChild");
            m_PanelChild.Controls.Add(m_TextBoxAuthor);
            m_PanelChild.Controls.Add(m_LabelHeaderAuthor);
            m_PanelChild.Controls.Add(m_TextBoxComment);
            m_PanelChild.Controls.Add(m_LabelComment);
            m_PanelChild.Name = "panelChild";
            // 
            // m_TextBoxAuthor
            // 
            m_TextBoxAuthor.AllowDrop = true;
            m_TextBoxAuthor.DisplayContextMenu = true;
            resources.ApplyResources(m_TextBoxAuthor, "textBoxAuthor");
            m_TextBoxAuthor.Location = new System.Drawing.Point(151, 84);
            m_TextBoxAuthor.Name = "textBoxAuthor";
            m_TextBoxAuthor.Validating += TextBoxAuthor_Validating;
            m_TextBoxAuthor.Leave += TextBox_Leave;
            AddToolTip(m_TextBoxAuthor);
            // 
            // m_LabelHeaderAuthor
            // 
            
            resources.ApplyResources(m_LabelHeaderAuthor, "labelHeaderAuthor");
            m_LabelHeaderAuthor.Name = "labelHeaderAuthor";
            this.m_LabelHeaderAuthor.Location = new System.Drawing.Point(23, 84);
            // 
            // m_TextBoxComment
            // 
            m_TextBoxComment.AllowDrop = true;
            m_TextBoxComment.DisplayContextMenu = true;
            resources.ApplyResources(m_TextBoxComment, "textBoxComment");
            m_TextBoxComment.Name = "textBoxComment";
            m_TextBoxComment.ScrollBars = ScrollBars.Vertical;
            m_TextBoxComment.Validating += TextBoxComment_Validating;
            m_TextBoxComment.Leave += TextBox_Leave;
            // 
            // m_LabelComment
            // 
            resources.ApplyResources(m_LabelComment, "labelComment");
            m_LabelComment.Name = "labelComment";
            ResumeLayout(false);
            m_PanelChild.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(m_TextBoxAuthor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_TextBoxComment)).EndInit();
        }

        private Siemens.Automation.UI.Controls.Panel m_PanelChild;
        private Siemens.Automation.UI.Controls.TextBox m_TextBoxComment;
        private Siemens.Automation.UI.Controls.TextBox m_TextBoxAuthor;
        private Siemens.Automation.UI.Controls.Label m_LabelComment;
        private IContainer components;
        private Siemens.Automation.UI.Controls.Label m_LabelHeaderAuthor;
        #endregion
    }
}
