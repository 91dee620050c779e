/*
 * Supplies property-page support for a block editor by overriding EditorSupportBase hooks. The
 * only override with a body returns the path of the properties-window XML file. The property page
 * setup, unregister, update and block-kind hooks are left empty.
 */
namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
	using System;
	using System.IO;

	using Siemens.Automation.ObjectFrame;
	using Siemens.Automation.Basics;
	using Siemens.Welrator.PlcLanguages.TechnologicalService;
	using Siemens.Welrator.Evvaza.Communications._Interfaces;
	using Siemens.Welrator.Evvaza.Communications._Helpers;
	using Siemens.Automation.UI.Controls.PropertyViewControl;
	using Siemens.Welrator.PlcLanguages.PLInterface;
	using Siemens.Welrator.Evvaza.Communications._Enums;
	using Siemens.Welrator.Evvaza.Communications.WizardBase;
	using Siemens.Automation.CommonServices;
	using Siemens.Welrator.Evvaza.Communications.PropertyPages;
using Siemens.Automation.DomainModel;
	/// <summary>
	/// This class FTP_Support is the Language Editor support for the FTP Fb
	/// </summary>
    public class FTP_Support : EditorSupportBase
    {

		#region overRided methods

		/// <inheritdoc/>
		protected override void SetPropertyPageSupportInternal(IPropertyPageSupport theeditor)
		{
		}

		/// <summary>
		/// stubed
		/// </summary>
		public override void Unregister()
		{
		}

		/// <summary>
		/// Stubed
		/// </summary>
		public override void UpdatePropertyPageSupport(IWizardPropertyPageSupport propertyPageSupport)
		{
		}

		/// <summary>
		/// stubed
		/// </summary>
		public override void SetWizardBlockKindDepends(BlockKind blockKindToDepend)
		{
		}

		/// <inheritdoc/>
		protected override String GetXmlFileNameInternal()
		{
			// Same folder layout as the TMAIL variant, .\Meta\ plus the
			// FRAMEAPPLICATIONPROPERTYEDITOR subfolder relative to the current directory; only the
			// protocol segment of the file name differs.
			return Path.Combine(Path.Combine(".\\Meta\\", WizardNames.FRAMEAPPLICATIONPROPERTYEDITOR), "Siemens-Welrator-Evvaza-Communications-FTP-PropertiesWindows.xml");
		}

		#endregion
	}
}
