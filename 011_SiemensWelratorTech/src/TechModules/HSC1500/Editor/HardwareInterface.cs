/*
 * Shows the bound module and counter channel, and offers a button that opens the configuration
 * editor of the module's parent device item. SetModuleAdapter attaches an adapter, and that
 * adapter's PropertyChanged event drives ModuleChanged, which enables the button only while the
 * adapter holds a non-null value. A click needs ViewWorkingContext to be set beforehand. It then
 * loads the command processor and runs "Application.EditObject" on the parent, choosing the
 * property section from the parent's subtype and the module's subslot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    ///   Hardwareinterface for the Hsc1500
    /// </summary>
    public class HardwareInterface : UserControl
    {
        #region Private Fields

        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private readonly IContainer components;     
        /// <summary>
        /// Its PropertyValue is cast to ICoreObject on click. Replace it only through
        /// SetModuleAdapter, which keeps the event subscriptions in step with the stored adapter.
        /// </summary>
        private IPropertyAdapter m_ModuleAdapter;
        private GroupBox HardwareInterfaceGroupBox;
        private Label CounterChannelSelectionLabel;
        private ComboBox CounterChannelSelection;
        private Label ModuleSelectionLabel;

        internal TextBox ModuleSelection;

        private Button SynchronizeConfiguration;
        private Button GotoDeviceConfiguration;
        /// <summary>
        /// The owner must assign this before a click can act. While it is null,
        /// GotoDeviceConfigurationClick returns without doing anything.
        /// </summary>
        internal IWorkingContext ViewWorkingContext;

        #endregion


        #region C'Tors and D'Tor

        /// <summary>
        ///   Initializes a new instance of the <see cref="HardwareInterface" /> class.
        /// </summary>
        public HardwareInterface()
        {
            // Must run first, because the lines below dereference controls it creates.
            InitializeComponent();

            // localizing headlines
            HardwareInterfaceGroupBox.MultiLanguageText =
                new MultiLanguageString("Text_Hardware_Interface", typeof (CommonResource));
            SynchronizeConfiguration.MultiLanguageText =
                new MultiLanguageString("Text_Synchronize_Configuration", typeof (CommonResource));

            // change textbox settings for module text field
            ModuleSelection.TypeEditorStyle = TextBoxEditorStyle.ReadOnlyWithButton;
        }

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is readonly and never assigned, so it stays null and this branch does not
            // run.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion


        #region Public Methods
        
        /// <summary>
        /// Passing the adapter already stored returns early, so handlers are never attached twice
        /// to one adapter. Passing null detaches the old adapter and attaches nothing.
        /// </summary>
        public void SetModuleAdapter(IPropertyAdapter moduleAdapter)
        {
            if (m_ModuleAdapter == moduleAdapter)
            {
                return;
            }

            if (m_ModuleAdapter != null)
            {
                m_ModuleAdapter.PropertyChanged -= ModuleChanged;
                GotoDeviceConfiguration.Click -= GotoDeviceConfigurationClick;
                ModuleChanged(null, null);
            }

            m_ModuleAdapter = moduleAdapter;

            if (m_ModuleAdapter != null)
            {
                m_ModuleAdapter.PropertyChanged += ModuleChanged;
                GotoDeviceConfiguration.Click += GotoDeviceConfigurationClick;
                // Sets the button state at once instead of waiting for the adapter's next
                // PropertyChanged.
                ModuleChanged(null, null);
            }
        }
    
        #endregion


        #region Event callback methods

        /// <summary>
        /// Ignores both arguments and reads the stored adapter, so it can be called with nulls.
        /// Comparing first skips the Enabled setter when nothing changes.
        /// </summary>
        void ModuleChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            bool enabled = m_ModuleAdapter != null && m_ModuleAdapter.PropertyValue != null;
            if (GotoDeviceConfiguration.Enabled == enabled)
            {
                return;
            }

            GotoDeviceConfiguration.Enabled = enabled;
        }
        
        private void GotoDeviceConfigurationClick(object sender, EventArgs e)
        {
            // Same conditions as ModuleChanged plus a working context. If any one is missing, the
            // click does nothing.
            if (ViewWorkingContext == null || m_ModuleAdapter == null || m_ModuleAdapter.PropertyValue == null)
            {
                return;
            }

            var commandProcessor = (ICommandProcessor)ViewWorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor");
            var command = commandProcessor.CreateCommand("Application.EditObject");
            var module = (ICoreObject)m_ModuleAdapter.PropertyValue;
            // The editor opens on the module's parent device item, not on the module, and the
            // parent's Subtype selects the section.
            var deviceitem = module.GetParent();
            command.CommandObjects = new[] { deviceitem };
            string subtype = ((ICoreAttributes)deviceitem.GetAttributeSet(typeof(ICoreAttributes))).Subtype;
            // For example, a subtype starting with "S71500.TM." whose AsSubslotNumber reads 2
            // gives "SubmoduleSubslotTwo.offline_property_menu". Any other subtype, a failed
            // attribute lookup or another number keeps
            // "SubmoduleSubslotOne.offline_property_menu".
            string sectionName = "SubmoduleSubslotOne"; 

            // take into account that the 1600 module is pluggable 
            // into Subslot one or two depending of PLC
            if(subtype.StartsWith("S71500.TM.", StringComparison.Ordinal))
            {
                IConfigBase configBase;
                EvvazaHelper.TryGetConfigBase(module as IBrowsable, out configBase);
                uint asSubslotNumber;
                if (EvvazaHelper.TryGetAttributeValue(configBase, "AsSubslotNumber", out asSubslotNumber) && asSubslotNumber == 2)
                {
                    sectionName = "SubmoduleSubslotTwo";
                }
            }

            command.Arguments.Add("SectionName", string.Format("{0}.offline_property_menu", sectionName));
            commandProcessor.Execute(command);
        }
        
        #endregion


        #region Generated code 

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (HardwareInterface));
            this.HardwareInterfaceGroupBox = new GroupBox();
            this.ModuleSelection = new TextBox();
            this.CounterChannelSelection = new ComboBox();
            this.CounterChannelSelectionLabel = new Label();
            this.ModuleSelectionLabel = new Label();
            this.SynchronizeConfiguration = new Button();
            this.GotoDeviceConfiguration = new Button();
            this.HardwareInterfaceGroupBox.SuspendLayout();
            ((ISupportInitialize) (this.ModuleSelection)).BeginInit();
            base.SuspendLayout();
            // 
            // HardwareInterfaceGroupBox
            // 
            this.HardwareInterfaceGroupBox.BackColor = Color.FromArgb(((int) (((byte) (204)))),
                                                                      ((int) (((byte) (204)))),
                                                                      ((int) (((byte) (204)))));
            this.HardwareInterfaceGroupBox.Controls.Add(this.ModuleSelection);
            this.HardwareInterfaceGroupBox.Controls.Add(this.CounterChannelSelection);
            this.HardwareInterfaceGroupBox.Controls.Add(this.CounterChannelSelectionLabel);
            this.HardwareInterfaceGroupBox.Controls.Add(this.ModuleSelectionLabel);
            this.HardwareInterfaceGroupBox.GroupBoxStyle = GroupBoxStyles.HeadlineAndFrame;
            this.HardwareInterfaceGroupBox.Location = new Point(12, 12);
            this.HardwareInterfaceGroupBox.Name = "HardwareInterfaceGroupBox";
            this.HardwareInterfaceGroupBox.Size = new Size(684, 120);
            this.HardwareInterfaceGroupBox.TabIndex = 0;
            this.HardwareInterfaceGroupBox.TabStop = false;
            this.HardwareInterfaceGroupBox.Text = "Hardware interface";
            // 
            // ModuleSelection
            // 
            this.ModuleSelection.AccessibleName = "ModuleSelection";
            this.ModuleSelection.Location = new Point(168, 42);
            this.ModuleSelection.Name = "ModuleSelection";
            this.ModuleSelection.ShouldValidateValue = true;
            this.ModuleSelection.Size = new Size(288, 18);
            this.ModuleSelection.TabIndex = 3;
            this.ModuleSelection.Text = "";
            this.ModuleSelection.Tag = "Configuration.Module";
            // 
            // CounterChannelSelection
            // 
            this.CounterChannelSelection.ComoBoxDropDownListWidth =
                ComboBoxDropDownListWidth.DropDownListWidthIsOwnerWidth;
            this.CounterChannelSelection.DisplayContextMenu = true;
            this.CounterChannelSelection.FormattingEnabled = true;
            this.CounterChannelSelection.ImageList = null;
            this.CounterChannelSelection.ItemHeight = 12;
            this.CounterChannelSelection.Location = new Point(168, 66);
            this.CounterChannelSelection.MaxDropDownItems = 12;
            this.CounterChannelSelection.MouseHover = false;
            this.CounterChannelSelection.MultiLanguageText = null;
            this.CounterChannelSelection.Name = "CounterChannelSelection";
            this.CounterChannelSelection.PromptText = null;
            this.CounterChannelSelection.SeparatorsList =
                ((List<int>) (resources.GetObject("CounterChannelSelection.SeparatorsList")));
            this.CounterChannelSelection.ShowPromptText = false;
            this.CounterChannelSelection.ShowUnitText = false;
            this.CounterChannelSelection.Size = new Size(288, 18);
            this.CounterChannelSelection.TabIndex = 2;
            this.CounterChannelSelection.Tag = "Configuration.ChannelNo";
            this.CounterChannelSelection.UnitText = null;
            // 
            // CounterChannelSelectionLabel
            // 
            this.CounterChannelSelectionLabel.LabelLines = LabelLine.DiagonalSolidLine;
            this.CounterChannelSelectionLabel.Location = new Point(18, 66);
            this.CounterChannelSelectionLabel.Name = "CounterChannelSelectionLabel";
            this.CounterChannelSelectionLabel.SchemaType = SchemaType.End;
            this.CounterChannelSelectionLabel.Size = new Size(144, 18);
            this.CounterChannelSelectionLabel.Style = LabelStyle.Normal;
            this.CounterChannelSelectionLabel.TabIndex = 1;
            this.CounterChannelSelectionLabel.Tag = "Configuration.ChannelNo?Label";
            this.CounterChannelSelectionLabel.Text = "Counter channel selection label";
            this.CounterChannelSelectionLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ModuleSelectionLabel
            // 
            this.ModuleSelectionLabel.LabelLines = LabelLine.DiagonalSolidLine;
            this.ModuleSelectionLabel.Location = new Point(18, 42);
            this.ModuleSelectionLabel.Name = "ModuleSelectionLabel";
            this.ModuleSelectionLabel.SchemaType = SchemaType.End;
            this.ModuleSelectionLabel.Size = new Size(144, 18);
            this.ModuleSelectionLabel.Style = LabelStyle.Normal;
            this.ModuleSelectionLabel.TabIndex = 1;
            this.ModuleSelectionLabel.Tag = "Configuration.Module?Label";
            this.ModuleSelectionLabel.Text = "Module selection label";
            this.ModuleSelectionLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // SynchronizeConfiguration
            // 
            this.SynchronizeConfiguration.IconDisabled = ((Bitmap) (resources.GetObject("SynchronizeConfiguration.IconDisabled")));
            this.SynchronizeConfiguration.IconDown = ((Bitmap) (resources.GetObject("SynchronizeConfiguration.IconDown")));
            this.SynchronizeConfiguration.IconNormal =
                ((Bitmap) (resources.GetObject("SynchronizeConfiguration.IconNormal")));
            this.SynchronizeConfiguration.IconOver = ((Bitmap) (resources.GetObject("SynchronizeConfiguration.IconOver")));
            this.SynchronizeConfiguration.Location = new Point(168, 90);
            this.SynchronizeConfiguration.Name = "SynchronizeConfiguration";
            this.SynchronizeConfiguration.Size = new Size(288, 18);
            this.SynchronizeConfiguration.TabIndex = 1;
            this.SynchronizeConfiguration.Tag = "SynchronizeConfiguration";
            this.SynchronizeConfiguration.Text = "Sync config";
            this.SynchronizeConfiguration.UseVisualStyleBackColor = true;
            //
            // GotoDeviceConfiguration
            //
            Bitmap iconDisabled = (WorkingContext.ApplicationWorkingContextInBusinessLogic.DlcManager.Load("Siemens.Automation.CommonServices.IconService") as IIconService).Inactive(new ImageResource(CommonResource.ICO_PE_Configuration)).Bitmap();
            Bitmap image = CommonResource.ICO_PE_Configuration.ToBitmap();
            ToolTipInfo gotoDeviceConfigurationToolTipInfo = new ToolTipInfo(new MultiLanguageString("ToolTip_Goto_Device_Configuration", typeof(CommonResource)));
            gotoDeviceConfigurationToolTipInfo.ToolTipWidth = 288;
            this.GotoDeviceConfiguration.MultiLanguageText = new MultiLanguageString("Text_Device_Configuration", typeof(CommonResource));
            this.GotoDeviceConfiguration.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.GotoDeviceConfiguration.Image = image;
            this.GotoDeviceConfiguration.IconDisabled = iconDisabled;
            this.GotoDeviceConfiguration.IconDown = image;
            this.GotoDeviceConfiguration.IconNormal = image;
            this.GotoDeviceConfiguration.IconOver = image;
            this.GotoDeviceConfiguration.Location = new Point(468, 42);
            this.GotoDeviceConfiguration.Name = "GotoDeviceConfiguration";
            this.GotoDeviceConfiguration.Size = new Size(204, 18);
            this.GotoDeviceConfiguration.ShowIcon = ShowIcon.BeforeText;
            this.GotoDeviceConfiguration.TabIndex = 1;
            this.GotoDeviceConfiguration.UseVisualStyleBackColor = false;
            this.GotoDeviceConfiguration.Enabled = false;
            //
            gotoDeviceConfigurationToolTipInfo.SetToolTip(this.GotoDeviceConfiguration);
            // 
            // HardwareInterface
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HardwareInterfaceGroupBox.Controls.Add(this.SynchronizeConfiguration);
            this.HardwareInterfaceGroupBox.Controls.Add(this.GotoDeviceConfiguration);
            this.Controls.Add(this.HardwareInterfaceGroupBox);
            this.Name = "HardwareInterface";
            this.Size = new Size(630, 120);
            this.HardwareInterfaceGroupBox.ResumeLayout(false);
            ((ISupportInitialize) (this.ModuleSelection)).EndInit();
            base.ResumeLayout(false);
        }

        #endregion
    }
}
