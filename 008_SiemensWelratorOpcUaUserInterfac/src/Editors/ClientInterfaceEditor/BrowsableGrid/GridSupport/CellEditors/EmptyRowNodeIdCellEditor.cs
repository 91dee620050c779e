/*
 * A string cell editor that always draws its text in black and empties the text box when it gets
 * focus, so the user starts typing in a blank field.
 */
using System;
using System.Drawing;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellEditors
{
	internal class EmptyRowNodeIdCellEditor : StringCellEditor
	{
		public override Color ForeColor => Color.Black;

		protected override void Editor_GotFocus(object sender, EventArgs e)
		{
			var textBox = sender as TextBox;
			if (textBox == null)
			{
				return;
			}
			// The text is cleared before the base focus handling runs; a sender that is not a
			// TextBox is left alone and skips the base handler too.
			textBox.Text = string.Empty;
			base.Editor_GotFocus(sender, e);
		}
	}
}
