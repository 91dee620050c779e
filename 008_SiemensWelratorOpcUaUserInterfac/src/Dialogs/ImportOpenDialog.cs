/*
 * Shows a small modal dialog in which the user picks one file path, for either an export or an
 * import as chosen by the DialogType given to the constructor. The constructor localizes the
 * captions and then prefills the text box from the path last saved under the export or import
 * setting. If that setting is empty, it falls back to the general data storage location setting.
 * Browsing, typing and the prefill all end in the text box, whose TextChanged handler decides
 * whether OK is enabled. OK writes the current path back to the same setting and closes with
 * DialogResult.OK, after which callers read ImportedFilePath.
 */
using System;

using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.SettingsService;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.Multiuser.Services.Database;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.Resources;

using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs
{
	internal class ImportOpenDialog : DialogWindow
	{
		/// <summary>
		/// Chooses which setting key is read and written, which resource keys are used, and whether
		/// OK requires the file to exist.
		/// </summary>
		internal enum DialogType
		{
			Export,
			Import
		}

		readonly IWorkingContext m_WorkingContext;
		DialogType m_DialogType;

		// Map custom settings for export/import independent of object settings
		const string c_ServiceSettingExportId = "OPCUA/ServerInterfaceSettings/ExportPath";
		/// <summary>
		/// Keys under which the last confirmed path is kept, one per dialog type; the constructor
		/// reads them and the OK handler writes them.
		/// </summary>
		const string c_ServiceSettingImportId = "OPCUA/ServerInterfaceSettings/ImportPath";
		ISettingsService m_SettingsService;

		private Siemens.Automation.UI.Controls.Label m_ImportLabel;
		private Siemens.Automation.UI.Controls.Button m_BrowseButton;
		private Siemens.Automation.UI.Controls.TextBox m_ImportFile;
		private Siemens.Automation.UI.Controls.Panel m_Panel1;
		private Siemens.Automation.UI.Controls.Button m_OkButton;
		private Siemens.Automation.UI.Controls.Button m_CancelButton;

		/// <summary>
		/// File-type filter handed to the browse dialog; it is read only when Browse creates that
		/// dialog, so set it before then.
		/// </summary>
		public string Filter { get; set; } = string.Empty;

		//---------------------------------------------------------------------
		public ImportOpenDialog(IWorkingContext workingContext, DialogType dType)
		{
			m_DialogType = dType;

			InitializeComponent();

			// The enum name of dType prefixes each resource key, so an import dialog looks up
			// "ImportTitle", "ImportDetailedText", "ImportOk" and "ImportCancel" in the
			// ImportDialog resources.
			Text = new MultiLanguageString(dType + "Title", typeof(ImportDialog)).ToString();
			m_ImportLabel.Text = new MultiLanguageString(dType + "DetailedText", typeof(ImportDialog)).ToString();
			m_OkButton.Text = new MultiLanguageString(dType + "Ok", typeof(ImportDialog)).ToString();
			m_CancelButton.Text = new MultiLanguageString(dType + "Cancel", typeof(ImportDialog)).ToString();
			
			m_WorkingContext = workingContext;
			AcceptButton = m_OkButton;
			CancelButton = m_CancelButton;

			// The text box is still empty here, so OK starts disabled; the path set below raises
			// TextChanged and enables it only for an existing file, or for any path when exporting.
			m_OkButton.Enabled = m_ImportFile.Text.Length > 0;

			// The settings service has to be loaded before the prefill below, and it is kept for
			// the OK handler.
			m_SettingsService = m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.SettingsService") as ISettingsService;
			var lastImportFile = m_SettingsService.GetValue<string>(m_DialogType == DialogType.Export ? c_ServiceSettingExportId : c_ServiceSettingImportId);

			// An empty remembered path, as on first use, falls back to the application's general
			// export or import storage location.
			if (String.IsNullOrEmpty(lastImportFile)) {
				m_ImportFile.Text = m_SettingsService.GetValue<string>(m_DialogType == DialogType.Export ? "General/Application/DataExportStorageLocation" : "General/Application/DataImportStorageLocation");
			} else
				m_ImportFile.Text = lastImportFile;
		}

		//---------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		//---------------------------------------------------------------------
		private void InitializeComponent()
		{
			m_ImportLabel = new Siemens.Automation.UI.Controls.Label();
			m_BrowseButton = new Siemens.Automation.UI.Controls.Button();
			m_ImportFile = new Siemens.Automation.UI.Controls.TextBox();
			m_Panel1 = new Siemens.Automation.UI.Controls.Panel();
			m_OkButton = new Siemens.Automation.UI.Controls.Button();
			m_CancelButton = new Siemens.Automation.UI.Controls.Button();
			((System.ComponentModel.ISupportInitialize)m_ImportFile).BeginInit();
			m_Panel1.SuspendLayout();
			SuspendLayout();
			// 
			// m_ImportLabel
			// 
			m_ImportLabel.Font = m_ImportLabel.Theme.Font.DialogHeadlineLV1;
			m_ImportLabel.Location = new System.Drawing.Point(8, 14);
			m_ImportLabel.Name = "m_ImportLabel";
			m_ImportLabel.Size = new System.Drawing.Size(300, 20);
			m_ImportLabel.TabIndex = 0;
			m_ImportLabel.Text = "xSelect file for import";
			// 
			// m_BrowseButton
			// 
			m_BrowseButton.Location = new System.Drawing.Point(518, 36);
			m_BrowseButton.Name = "m_BrowseButton";
			m_BrowseButton.Size = new System.Drawing.Size(19, 18);
			m_BrowseButton.TabIndex = 2;
			m_BrowseButton.Text = "...";
			m_BrowseButton.UseVisualStyleBackColor = true;
			m_BrowseButton.Click += new System.EventHandler(m_BrowseButton_Click);
			// 
			// m_ImportFile
			// 
			m_ImportFile.DisplayContextMenu = true;
			m_ImportFile.Location = new System.Drawing.Point(8, 36);
			m_ImportFile.Name = "m_ImportFile";
			m_ImportFile.PromptText = null;
			m_ImportFile.ShouldValidateValue = true;
			m_ImportFile.ShowPromptText = false;
			m_ImportFile.ShowUnitText = false;
			m_ImportFile.Size = new System.Drawing.Size(510, 18);
			m_ImportFile.TabIndex = 0;
			m_ImportFile.Text = "";
			m_ImportFile.UnitText = null;
			m_ImportFile.TextChanged += new System.EventHandler(m_ImportFile_TextChanged);
			// 
			// m_Panel1
			// 
			m_Panel1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			m_Panel1.Controls.Add(m_OkButton);
			m_Panel1.Controls.Add(m_CancelButton);
			m_Panel1.Location = new System.Drawing.Point(0, 75);
			m_Panel1.BackColor = System.Drawing.Color.FromArgb(178, 178, 178);
			m_Panel1.Name = "m_Panel1";
			m_Panel1.Size = new System.Drawing.Size(550, 45);
			m_Panel1.TabIndex = 4;
			// 
			// m_OkButton
			// 
			m_OkButton.Location = new System.Drawing.Point(384, 12);
			m_OkButton.Name = "m_OkButton";
			m_OkButton.Size = new System.Drawing.Size(73, 21);
			m_OkButton.TabIndex = 0;
			m_OkButton.Text = "xImport";
			m_OkButton.UseVisualStyleBackColor = true;
			m_OkButton.Click += new System.EventHandler(m_OkButton_Click);
			// 
			// m_CancelButton
			// 
			m_CancelButton.Location = new System.Drawing.Point(464, 12);
			m_CancelButton.Name = "m_CancelButton";
			m_CancelButton.Size = new System.Drawing.Size(73, 21);
			m_CancelButton.TabIndex = 1;
			m_CancelButton.Text = "xCancel";
			m_CancelButton.UseVisualStyleBackColor = true;
			m_CancelButton.Click += new System.EventHandler(m_CancelButton_Click);
			// 
			// ImportOpenDialog
			// 
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new System.Drawing.Size(550, 120);
			Controls.Add(m_Panel1);
			Controls.Add(m_ImportFile);
			Controls.Add(m_BrowseButton);
			Controls.Add(m_ImportLabel);
			Name = "ImportDialog";
			SizeGripStyle = SizeGripStyle.Hide;
			StartPosition = FormStartPosition.CenterParent;
			Text = "xImport";
			((System.ComponentModel.ISupportInitialize)m_ImportFile).EndInit();
			m_Panel1.ResumeLayout(false);
			ResumeLayout(false);
		}

		//---------------------------------------------------------------------
		// button event handlers
		//---------------------------------------------------------------------
		void m_BrowseButton_Click(object sender, EventArgs e)
		{
			// FilterIndex 1 selects the first entry of Filter, and the initial directory is taken
			// from the current text box content.
			using (var dialog = new PlatformOpenFileDialog()
			{
				Filter = Filter,
				FilterIndex = 1,
				CheckFileExists = true,
				CheckPathExists = true,
				InitialDirectory = ImportedFilePath
			})
			{
				// If the window manager cannot be loaded, parent is null and the file dialog is
				// shown without an owner.
				var service = m_WorkingContext.DlcManager.Load("Siemens.Automation.FrameApplication.WindowManager") as IWindowManager;
				IWin32Window parent = service?.ApplicationFrameWindow;
				// Top most parameter is not that requested here
				// The point is that the dialog was behind the portal window
				// This point handles the issue
				if (parent != null)
				{
					if (dialog.ShowDialog(parent) == DialogResult.OK)
						m_ImportFile.Text = dialog.FileName;
				} else
					if (dialog.ShowDialog() == DialogResult.OK)
						m_ImportFile.Text = dialog.FileName;
			}
		}

		/// <summary>
		/// Stores the chosen path under this dialog type's key before closing, so the next dialog
		/// of the same type starts with it.
		/// </summary>
		void m_OkButton_Click(object sender, EventArgs e)
		{
			m_SettingsService.SetValue(m_DialogType == DialogType.Export ? c_ServiceSettingExportId : c_ServiceSettingImportId, ImportedFilePath);
			DialogResult = DialogResult.OK;
		}

		void m_CancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		void m_ImportFile_TextChanged(object sender, EventArgs e)
		{
			// OK is enabled only while the text names a file that exists; an export may name a new file.
			m_OkButton.Enabled = m_ImportFile.Text.Length > 0 && (m_DialogType == DialogType.Export || System.IO.File.Exists(m_ImportFile.Text));
		}

		/// <summary>
		/// Reads and writes the text box directly, so setting it passes through the same
		/// TextChanged handling that enables OK.
		/// </summary>
		public string ImportedFilePath
		{
			get { return m_ImportFile.Text; }
			set { m_ImportFile.Text = value; }
		}
	}
}
