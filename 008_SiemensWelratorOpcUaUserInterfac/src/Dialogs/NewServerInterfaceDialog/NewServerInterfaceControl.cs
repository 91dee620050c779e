/*
 * Builds the dialog body for creating a server interface under the payload's core object. The
 * constructor looks up services, creates the details and icon-button managers, lays out the
 * controls and seeds the name with a generated unique one. OnLoad collapses the details palette,
 * loads button bitmaps and restores the last session from the payload's dialog data. Child
 * controls report their state through the IParentControl members, and EvaluateButtonState enables
 * OK only when the name and the type-specific inputs are valid. On OK an add command runs, and for
 * a companion specification an import command follows; the outcome and session data go back to the
 * payload, while m_CanClose tells the frame whether closing may proceed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using Siemens.Welrator.OpcUa.UserInterface.ProgressWindow;
using Siemens.Welrator.OpcUa.UserInterface.Utilities;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Automation.Features;
using GroupBox = Siemens.Automation.UI.Controls.GroupBox;
using Panel = Siemens.Automation.UI.Controls.Panel;
using UserControl = Siemens.Automation.UI.Controls.UserControl;
using Siemens.Automation.Basics.Goto;
using Siemens.Welrator.OpcUa.Base.Types;
using IDialogFrame = Siemens.Welrator.HwConfiguration.Connections.Block.Facade.IDialogFrame;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
    /// <summary>
    /// UI Control for <see cref="NewServerInterfaceDialog"/>.
    /// </summary>
    public sealed class NewServerInterfaceControl : UserControl, IParentControl, IParentControlCallback, IObserver<string>
    {
        private readonly INewServerInterfaceDialogPayload m_Payload;
        [NotNull]
        private readonly IDisposable m_Disposable;
        [NotNull]
        private readonly NameValidator m_NameValidator;
        private readonly IDialogFrame m_DialogFrame;
        private readonly IWorkingContext m_WorkingContext;
        [NotNull]
        private readonly ICommandHelper m_CommandHelper;
        private ICoreObjectCollection m_ExistingServerInterfaces;
        /// <summary>
        /// Background used to mark the name box or the import path box as invalid.
        /// </summary>
        private readonly Color ErrorColor = Color.FromArgb(255, 193, 207);
        /// <summary>
        /// Starts true; set false when the import file is missing or the import fails, so CanClose
        /// refuses to close unless the result is Cancel.
        /// </summary>
        private bool m_CanClose = true;
        /// <summary>
        /// ValidateServerName treats this generated name as valid without asking the validator.
        /// </summary>
        private readonly string m_UniqueServerName;
        /// <summary>
        /// Replaced on each validation error and hidden again once the name becomes valid.
        /// </summary>
        private RolloutInfo m_ServerInterfaceNameRollout;

        private IContainer components;
        /// <summary>
        /// Holds TextBoxName, which GetName reads and SetName writes.
        /// </summary>
        private NewServerInterfacePanelName panelName;
        private Panel panelTypeSelector;
        private Panel panelTypeSelectorOop;
        /// <summary>
        /// Collapsible palette whose height drives the dialog frame height in OnChangeDialogHeight.
        /// </summary>
        private NewServerInterfaceDetailsPalette paletteDetails;
        private GroupBox groupBoxTypeDetails;
        private GroupBox groupBoxTypeDetailsOop;
        private GroupBox groupBoxTypeSelector;
        private GroupBox groupBoxTypeSelectorOop;

        /// <summary>
        /// Keyed to this control's type and shared with both managers, so every created control is
        /// localized from the same resources.
        /// </summary>
        [NotNull]
        private ComponentResourceManager Resources { get; }

        [NotNull]
        private IconButtonManager IconButtonManager { get; }

        /// <summary>
        /// Owns the group box of type details controls; its Host is placed into panelTypeSelector
        /// by InitializeComponent.
        /// </summary>
        [NotNull]
        private DetailsControlManager DetailsControlManager { get; }
        
        [CLSCompliant(false)]
        public NewServerInterfaceControl([NotNull] IView view, [NotNull] INewServerInterfaceDialogPayload payload)
        {
            m_Payload = payload;
            // Both services come through "as", so either may be null when the view frame does not
            // provide them.
            m_WorkingContext = view.ViewFrame.GetService(typeof(IWorkingContext)) as IWorkingContext;
            m_DialogFrame = view.ViewFrame.GetService(typeof(IDialogFrame)) as IDialogFrame;

            // Any null along this chain leaves opcUaService null and therefore m_CommandHelper
            // null.
            var opcUaService = (m_WorkingContext?.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)?.GetService(typeof(IOpcUaService)) as IOpcUaService;
            m_CommandHelper = opcUaService?.ServiceFactory.GetService<ICommandHelper>();

            //Frame Setup
            DialogFrameSetup();

            // Must be created before the managers and InitializeComponent, which all apply
            // resources through it.
            Resources = new ComponentResourceManager(typeof(NewServerInterfaceControl));
            // Created before InitializeComponent because that method adds its Host and uses its
            // AdditionalWidthForTranslation.
            DetailsControlManager = new DetailsControlManager(Resources, this);
            IconButtonManager = new IconButtonManager(Resources, this);
            // Registers this control as observer so OnNext shows the details control for a
            // selected button; the subscription is disposed in Dispose.
            m_Disposable = IconButtonManager.Subscribe(this);

            InitializeComponent(DetailsControlManager.AdditionalWidthForTranslation);

            // Null when the payload has no associated core object.
            m_ExistingServerInterfaces = GetServerInterfaces(m_Payload.AssociatedCoreObject);
            m_NameValidator = new NameValidator(opcUaService, m_ExistingServerInterfaces);
            // The generated name is stored in ServerInterfaceName here; LoadExistingSettings later
            // writes it into the name text box.
            m_UniqueServerName = m_NameValidator.GetUniqueServerInterfaceName(m_ExistingServerInterfaces);
            (this as IParentControl).ServerInterfaceName = m_UniqueServerName;

            AllowDrop = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Dock = DockStyle.Fill;
            UIHelper.ApplyFix(Controls);
        }

        /// <summary>
        /// Called from the DialogFrame in order to determine whether the dialog can be closed.
        /// </summary>
        /// <returns><c>true</c> to close the dialog; false otherwise.</returns>
        public bool CanClose()
        {
            // Cancel always closes; any other result depends on m_CanClose.
            return m_DialogFrame.DialogResult == DialogResult.Cancel || m_CanClose;
        }

        /// <summary>
        /// Copies the current dialog state into the payload's DialogData and saves it; called at
        /// the end of the OK branch.
        /// </summary>
        private void StoreSession()
        {
            m_Payload.DialogData.IsAddNewOpenEditorClicked = (this as IParentControl).IsAddAndNewClicked;
            m_Payload.DialogData.CurrentSelectedIconButton = (this as IParentControl).CurrentSelectedIconButton;
            // Stores the directory of the imported file, not the file itself.
            m_Payload.DialogData.ImportedFile = ImportFilePath();
            m_Payload.DialogData.IsDetailsViewCollapsed = (this as IParentControl).IsDetailViewCollapsed;
            m_Payload?.SaveDialogData();
        }

        /// <summary>
        /// Returns the full directory of ImportedFile, for example "C:\specs\a.xml" gives
        /// "C:\specs"; returns empty when no file is set or the path has no directory part, such as
        /// "a.xml".
        /// </summary>
        private string ImportFilePath()
        {
            string path = (this as IParentControl).ImportedFile;
            if (!string.IsNullOrEmpty(path))
            {
                string root = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(root))
                {
                    return Path.GetFullPath(root);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates and runs the add command with the associated core object as target; returns a
        /// None result when no command helper or command is available.
        /// </summary>
        private CommandResult ExecuteAddNewServerInterface()
        {
            ICommand command = m_CommandHelper
                ?.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewServerConfiguration",
                    new List<object>());

            if (command == null)
            {
                return new CommandResult(CommandReturnCodes.None);
            }

            // Companion specifications choose "OpcUa.ReferenceNamespace" for a reference interface
            // and "OpcUa.ServerConfiguration" otherwise; every other type becomes
            // "OpcUa.WelratorInterface".
            if ((this as IParentControl).ServerInterfaceType == ServerInterfaceTypes.CompanionSpecification)
            {
                command.Arguments.Add("Subtype",
                    (this as IParentControl).CompSpecInterfaceType == ServerInterfaceTypes.ReferenceServerInterface
                        ? "OpcUa.ReferenceNamespace"
                        : "OpcUa.ServerConfiguration");
            }
            else
            {
                command.Arguments.Add("Subtype", "OpcUa.WelratorInterface");
            }

            // The name is taken from the text box, not from the ServerInterfaceName property.
            command.Arguments.Add("ServerInterfaceName", (this as IParentControl).GetName());
            command.Arguments.Add("Comment", (this as IParentControl).Comments);
            command.Arguments.Add("Author", (this as IParentControl).Author);
            command.CommandObjects.Add(m_Payload.AssociatedCoreObject);

            return m_CommandHelper.Execute(command).CommandResult;
        }

        /// <summary>
        /// Imports the XML file into the object returned by the add command; returns Failed when
        /// the command cannot be created.
        /// </summary>
        private CommandResult ImportServerInterface(CommandResult addNewServerInterfaceCmdResult, string path)
        {
            ICommand command = m_CommandHelper?.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ImportServerInterfaceFile",
                new List<object>());

            if (command == null)
            {
                return new CommandResult(CommandReturnCodes.Failed);
            }

            command.CommandObjects.Add(addNewServerInterfaceCmdResult.ReturnValue);
            command.Arguments.Add("XMLFilePath", path);

            // The progress window stays open while the import command runs and is disposed by the
            // using block once it returns.
            using (ProgressWindow.ProgressWindow window = new ProgressWindow.ProgressWindow())
            {
                window.Init(m_WorkingContext,
                    MultiLingual.Load(() => Siemens.Welrator.OpcUa.Resources.ProgressWindow.ImportCaption),
                    MultiLingual.Load(() => Siemens.Welrator.OpcUa.Resources.ProgressWindow.DescriptionImportText),
                    MultiLingual.Load(() => Siemens.Welrator.OpcUa.Resources.ProgressWindow.ImportProgressText, MultilingualTextFactory.CreateStringBased(path)), ProgressService.ProgressType.General, 1, true);

                window.Begin();
                return m_CommandHelper.Execute(command).CommandResult;
            }
        }

        /// <summary>
        /// Does nothing without a dialog frame; otherwise hooks button presses, checks the frame
        /// checkbox and disables OK until EvaluateButtonState enables it.
        /// </summary>
        private void DialogFrameSetup()
        {
            if (m_DialogFrame != null)
            {
                m_DialogFrame.ButtonPressed += DialogFrameOnButtonPressed;
                m_DialogFrame.CheckBoxState = true;
                ToggleOkButton(false);

                if (m_DialogFrame.FrameControl is Form parentForm)
                {
                    // Removes the padding of the form's second child control and hides the size
                    // grip.
                    parentForm.Controls[1].Padding = new Padding(0);

                    parentForm.SizeGripStyle = SizeGripStyle.Hide;
                }
            }
        }

        /// <summary>
        /// Restores the saved session; setting IsDetailViewCollapsed also recalculates the dialog
        /// height.
        /// </summary>
        private void LoadExistingSettings()
        {
            (this as IParentControl).IsAddAndNewClicked = m_Payload.DialogData.IsAddNewOpenEditorClicked;
            (this as IParentControl).IsDetailViewCollapsed = m_Payload.DialogData.IsDetailsViewCollapsed;

            // Update New Server Interface Importfield
            DetailsControlManager.UpdateImportField(m_Payload.DialogData.ImportedFile);

            // Select type
            DetailsControlManager.UpdateCompanionSpecTypeSelection(m_Payload.DialogData.CurrentSelectedType);

            // Writes the current name into the text box so the name panel and property agree.
            var serverInterfaceName = (this as IParentControl).ServerInterfaceName;
            (this as IParentControl).SetName(serverInterfaceName);

            UpdateSelectedButton();
        }

        /// <summary>
        /// Activates the saved icon button and shows its details control, switching to the other
        /// button when the saved one's feature is disabled.
        /// </summary>
        private void UpdateSelectedButton()
        {
            string iconButton = m_Payload.DialogData.CurrentSelectedIconButton.ToString();

            switch (iconButton)
            {
                // The comparison is with false, so when FeatureSet.Current is null the expression
                // is null and no switch happens; e.g. a saved "iconicButtonCS" with the companion
                // feature off becomes "iconicButtonSI".
                case "iconicButtonSI" when FeatureSet.Current?.IsEnabled("OpcUa-WELRATOR-Interfaces-UI") == false:
                case "iconicButtonCS" when FeatureSet.Current?.IsEnabled("OpcUa-Companion-Specification-Interfaces-UI") == false:
                {
                    // If toggle button not enabled, choose other one
                    if (iconButton == "iconicButtonCS")
                    { iconButton = "iconicButtonSI"; }
                    else
                    { iconButton = "iconicButtonCS"; }
                    break;
                }
            }
            
            IconButtonManager.Activate(iconButton);
            // PanelName maps a button name to the name of its details control.
            DetailsControlManager.Show(NewServerInterfaceDialogConstants.PanelName[iconButton]);
        }

        #region Event Handlers

        private void PaletteDetails_CollapsedChanged(object sender, EventArgs e)
        {
            OnChangeDialogHeight();
        }

        /// <summary>
        /// Sets the palette height and then the frame height, keeping the frame width. Example:
        /// palette top 200, header 20, container 100 expanded gives height 120, bottom 320 and
        /// frame height 320 + 15 + 58 = 393.
        /// </summary>
        private void OnChangeDialogHeight()
        {
            int addition = 0;
            int tempPaletterYSize = paletteDetails.HeaderHeight;

            if (!paletteDetails.Collapsed)
            {
                tempPaletterYSize += paletteDetails.ContainerHeight;
                paletteDetails.Height = tempPaletterYSize;
                addition = paletteDetails.Bottom + 15 + 58;
            }
            else
            {
                // When collapsed, the frame height is just the palette bottom, without the extra
                // 73 pixels.
                tempPaletterYSize -= paletteDetails.ContainerHeight;
                paletteDetails.Height = tempPaletterYSize;
                addition = paletteDetails.Bottom;
            }

            m_DialogFrame.FrameControl.Size = new Size(m_DialogFrame.FrameControl.Width, addition);
        }

        /// <summary>
        /// Handles OK and Cancel from the dialog frame; other button types are ignored.
        /// </summary>
        private void DialogFrameOnButtonPressed(object sender, DialogFrameButtonEventArgs e)
        {
            switch (e.DialogFrameButton.ButtonType)
            {
                case "OK":
                {
                    if ((this as IParentControl).ServerInterfaceType == ServerInterfaceTypes.CompanionSpecification)
                    {
                        // Returns without closing work when the companion details control or its
                        // import text box cannot be found.
                        if (!(DetailsControlManager.Find("TypeCompanionSpecification") is TypeCompanionSpecification
                                typeCompanionSpecificationControl)
                            || !(typeCompanionSpecificationControl.Controls.Find("m_ImportFileTextBox", true)[0] is
                                System.Windows.Forms.TextBox importFileTextBox))
                        {
                            return;
                        }

                        // A path that is not an existing file shows an error tip, colors the box
                        // and blocks closing, again without setting a dialog result.
                        if (!File.Exists(importFileTextBox.Text))
                        {
                            typeCompanionSpecificationControl.ImportTextBoxRollout =
                                new RolloutInfo(new MultiLanguageString("InvalidPath", typeof(Siemens.Welrator.OpcUa.Resources.Feedback)),
                                    ErrorState.Error);
                            typeCompanionSpecificationControl.ImportTextBoxRollout.ShowRollOutTip(
                                importFileTextBox);
                            importFileTextBox.BackColor = ErrorColor;
                            m_CanClose = false;
                            return;
                        }
                    }

                    CommandResult result = ExecuteAddNewServerInterface();

                    if (result.ReturnCode == CommandReturnCodes.Success)
                    {
                        m_CanClose = true;
                        if ((this as IParentControl).ServerInterfaceType ==
                            ServerInterfaceTypes.CompanionSpecification)
                        {
                            // The import uses ImportedFile from IParentControl, not the text box
                            // contents; on failure the newly added object is deleted and closing
                            // is blocked.
                            if (ImportServerInterface(result, (this as IParentControl).ImportedFile).ReturnCode ==
                                CommandReturnCodes.Failed)
                            {
                                (result.ReturnValue as ICoreObject)?.Delete();
                                m_CanClose = false;
                            }
                        }
                    }

                    // The result and the OK dialog result are set even when the add command did
                    // not succeed; whether the dialog closes is decided by CanClose.
                    m_Payload.AddServerInterfaceCommandResult = result;
                    m_DialogFrame.DialogResult = DialogResult.OK;

                    StoreSession();
                    break;
                }
                case "Cancel":
                    {
                        m_DialogFrame.DialogResult = DialogResult.Cancel;
                        m_CanClose = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the enabled state of every frame button whose type is "OK".
        /// </summary>
        private void ToggleOkButton(bool enabled)
        {
            foreach (IDialogFrameButton button in m_DialogFrame.DialogButtons)
            {
                if (button.ButtonType == "OK")
                {
                    button.ButtonEnabled = enabled;
                }
            }
        }

        /// <summary>
        /// Validates the entered name, shows or hides the error tip and color, and enables OK
        /// accordingly; returns whether the name is valid.
        /// </summary>
        private bool ValidateServerName()
        {
            bool isValid = true;
            ErrorType errorType = ErrorType.None;

            // Validation is skipped while the text still equals the generated unique name.
            if ((this as IParentControl).GetName() != m_UniqueServerName)
            {
                isValid = m_NameValidator.IsValidServerInterfaceName((this as IParentControl).GetName(),
                    out errorType);
            }

            if (isValid)
            {
                panelName.TextBoxName.BackColor = DefaultBackColor;
                m_ServerInterfaceNameRollout?.HideRollOutTip();
            }
            else
            {
                // Each known error type gets its own resource text; any other error type keeps the
                // previous rollout, if any.
                switch (errorType)
                {
                    case ErrorType.SyntaxError:
                        {
                            m_ServerInterfaceNameRollout = new RolloutInfo(
                                new MultiLanguageString("NewServerInterfaceDialog_SyntaxError",
                                    typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic)),
                                ErrorState.Error);
                            break;
                        }
                    case ErrorType.NameIsNotUnique:
                        {
                            m_ServerInterfaceNameRollout = new RolloutInfo(
                                new MultiLanguageString("NewServerInterfaceDialog_NameIsNotUnique",
                                    typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic)),
                                ErrorState.Error);
                            break;
                        }
                    case ErrorType.IsEmpty:
                        {
                            m_ServerInterfaceNameRollout = new RolloutInfo(
                                new MultiLanguageString("NewServerInterfaceDialog_NameIsEmpty",
                                    typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic)),
                                ErrorState.Error);
                            break;
                        }
                }

                panelName.TextBoxName.BackColor = ErrorColor;
                m_ServerInterfaceNameRollout?.ShowRollOutTip(panelName.TextBoxName);
            }

            // EvaluateButtonState calls this method and then overrides the OK state with its
            // combined check.
            ToggleOkButton(isValid);

            return isValid;
        }

        #endregion

        #region IParentControl

        IWorkingContext IParentControl.WorkingContext => m_WorkingContext;

        /// <summary>
        /// A companion specification needs a valid name, a non-empty import file, a valid import
        /// path and valid additional info; other types need only the name and additional info.
        /// </summary>
        void IParentControl.EvaluateButtonState(object sender, EventArgs e)
        {
            bool isNameValid = ValidateServerName();

            if ((this as IParentControl).ServerInterfaceType == ServerInterfaceTypes.CompanionSpecification)
            {
                bool isImportFileNameSet = !string.IsNullOrEmpty((this as IParentControl).ImportedFile);
                ToggleOkButton(isNameValid && isImportFileNameSet && (this as IParentControl).ImportPathIsValid && (this as IParentControl).AdditionalInfoIsValid);
            }
            else
            {
                ToggleOkButton(isNameValid && (this as IParentControl).AdditionalInfoIsValid);
            }
        }

        /// <summary>
        /// These auto properties are written by the child controls and read when the command runs
        /// or the session is stored.
        /// </summary>
        ServerInterfaceTypes IParentControl.ServerInterfaceType { get; set; }
        ServerInterfaceTypes IParentControl.CompSpecInterfaceType { get; set; }
        object IParentControl.CurrentSelectedIconButton { get; set; }
        string IParentControl.ImportedFile { get; set; }
        bool IParentControl.ImportPathIsValid { get; set; }

        /// <summary>
        /// Backed by the dialog frame checkbox rather than a field.
        /// </summary>
        bool IParentControl.IsAddAndNewClicked
        {
            get => m_DialogFrame.CheckBoxState;
            set => m_DialogFrame.CheckBoxState = value;
        }

        bool IParentControl.IsDetailViewCollapsed
        {
            get => paletteDetails.Collapsed;
            // Changing the collapsed state also resizes the dialog frame.
            set
            {
                paletteDetails.Collapsed = value;
                OnChangeDialogHeight();
            }
        }

        bool IParentControl.AdditionalInfoIsValid { get; set; }
        string IParentControl.Comments { get; set; }
        string IParentControl.Author { get; set; }
        string IParentControl.UserEnteredName { get; set; }
        string IParentControl.ServerInterfaceName { get; set; }

        /// <summary>
        /// Keeps the text box and the ServerInterfaceName property in step.
        /// </summary>
        void IParentControl.SetName(string name)
        {
            panelName.TextBoxName.Text = name;
            (this as IParentControl).ServerInterfaceName = name;
        }

        string IParentControl.GetName()
        {
            return panelName.TextBoxName.Text;
        }

        #endregion

        /// <summary>
        /// The value is the name of the details control to show; ShowAll hides the others first
        /// through DetailsControlManager.Show.
        /// </summary>
        public void OnNext(string value)
        {
            DetailsControlManager.Show(value);
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }

        #region General

        /// <summary>
        /// Collapses the palette first and sizes the frame, loads bitmaps for the first two icon
        /// buttons, then restores the session, which may expand the palette again.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            uint isCollapsed = 1;
            // isCollapsed is 1, so the palette always starts collapsed here.
            paletteDetails.Collapsed = isCollapsed > 0;
            PaletteDetails_CollapsedChanged(null, null);

            var iconButtons = NewServerInterfaceDialogConstants.IconButtonsNames;

            IconButtonManager.LoadBitmap(iconButtons[0], NewServerInterfaceDialogConstants.PanelName[iconButtons[0]]);
            IconButtonManager.LoadBitmap(iconButtons[1], NewServerInterfaceDialogConstants.PanelName[iconButtons[1]]);
            
            LoadExistingSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Disposes the icon button manager and the observer subscription created in the
            // constructor.
            if (disposing)
            {
                IconButtonManager?.Dispose();
                m_Disposable?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the children of the core object as the existing server interfaces used for name
        /// uniqueness, or null when there is no object.
        /// </summary>
        private ICoreObjectCollection GetServerInterfaces([CanBeNull] ICoreObject coreObject)
        {
            if (coreObject == null)
            {
                return null;
            }

            return coreObject.GetLinkedObjects(FolderElementData.Children);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Takes the translation width from DetailsControlManager; the name box grows by that width
        /// minus 6, and each icon button is added only when its feature flag is enabled, so none
        /// are added when FeatureSet.Current is null.
        /// </summary>
        private void InitializeComponent(int additionalWidthForTranslation)
        {
            paletteDetails = new NewServerInterfaceDetailsPalette(this);
            panelName = new NewServerInterfacePanelName(this);
            panelTypeSelector = new Panel();
            panelTypeSelectorOop = new Panel();
            groupBoxTypeDetails = new GroupBox();
            groupBoxTypeDetailsOop = new GroupBox();
            groupBoxTypeSelector = new GroupBox();
            groupBoxTypeSelectorOop = new GroupBox();
            panelName.SuspendLayout();
            SuspendLayout();

            // paletteDetails
            Resources.ApplyResources(paletteDetails, "paletteDetails");
            paletteDetails.CollapsedChanged += PaletteDetails_CollapsedChanged;
            paletteDetails.Name = "paletteDetails";
            paletteDetails.Caption = new MultiLanguageString("caption_Palette",
                typeof(Siemens.Welrator.OpcUa.Resources.NewServerInterfaceDialog)).ToString();

            // panelName
            panelName.SuspendLayout();
            Resources.ApplyResources(panelName, "panelName");
            panelName.Name = "panelName";
            panelName.TextBoxName.Width += additionalWidthForTranslation - 6;

            // panelTypeSelector
            panelTypeSelector.AllowDrop = true;
            Resources.ApplyResources(panelTypeSelector, "panelTypeSelector");
            panelTypeSelector.Controls.Add(DetailsControlManager.Host);
            panelTypeSelector.Controls.Add(groupBoxTypeSelector);
            panelTypeSelector.Name = "panelTypeSelector";

            // groupBoxTypeSelector
            var iconButtons = NewServerInterfaceDialogConstants.IconButtonsNames;
            groupBoxTypeSelector.AllowDrop = true;
            Resources.ApplyResources(groupBoxTypeSelector, "groupBoxTypeSelector");
            if (FeatureSet.Current?.IsEnabled("OpcUa-Companion-Specification-Interfaces-UI") ?? false)
            {
                groupBoxTypeSelector.Controls.Add(IconButtonManager.Find(iconButtons[0]));
            }

            if (FeatureSet.Current?.IsEnabled("OpcUa-WELRATOR-Interfaces-UI") ?? false)
            {
                groupBoxTypeSelector.Controls.Add(IconButtonManager.Find(iconButtons[1]));
            }

            groupBoxTypeSelector.Name = "groupBoxTypeSelector";

            // NewServerInterfaceControl
            Resources.ApplyResources(this, "$this");
            Controls.Add(panelTypeSelector);
            Controls.Add(panelName);
            Controls.Add(paletteDetails);
            DoubleBuffered = true;
            Name = "NewServerInterfaceControl";
            paletteDetails.ResumeLayout(false);
            panelName.ResumeLayout(false);
            panelTypeSelectorOop.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
