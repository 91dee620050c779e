using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.Evvaza.Communications.Resources;
using System;
using System.Windows.Forms;

namespace Siemens.Welrator.Evvaza.Communications.PropertyPages
{
	/// <summary>
	/// Controller class to show the notes for the CommsPlugin.
	/// </summary>
	public class CommMuNoteController : IDisposable
	{
		private System.Windows.Forms.Control m_Control;
		private Siemens.Automation.UI.Controls.Label m_MuLinkLabel;

		private readonly MultiLanguageString m_Line1;
		private readonly MultiLanguageString m_Line2;
		private readonly MultiLanguageString m_Link;

		/// <summary>
		/// Standard c'tor.
		/// </summary>
		internal CommMuNoteController()
		{
			// get the notificiation strings
			m_Line1 = new MultiLanguageString("txt_MuNoteLine1", typeof(Resources.Communications));
			m_Line2 = new MultiLanguageString("txt_MuNoteLine2", typeof(Resources.Communications));
			m_Link = new MultiLanguageString("txt_MuNoteLink", typeof(Resources.Communications));
		}

		/// <summary>
		/// Standard getter/setter for the Control.
		/// </summary>
		internal System.Windows.Forms.Control ActiveControl
		{
			get { return m_Control; }
			set { m_Control = value; }
		}

		/// <summary>
		/// Method to create the note label and add it to the active control. 
		/// </summary>
		internal void InitMuNote()
		{
			m_MuLinkLabel = new Siemens.Automation.UI.Controls.Label()
			{
				AutoSize = true,
				Font = ThemeManager.Instance.DefaultTheme.Font.Default,
				AccessibleName = "MU_CommWizNote"
			};
			GenerateLabelText(m_MuLinkLabel);

			// ActiveControl must be set before this call, otherwise m_Control is null and this
			// throws.
			m_Control.Controls.Add(m_MuLinkLabel);
		}

		/// <summary>
		/// Genenerates the Label text from the strings. 
		/// </summary>
		/// <param name="label">The Label to set the text for.</param>
		private void GenerateLabelText(Siemens.Automation.UI.Controls.Label label)
		{
			MultiLanguageString part1 = m_Line1;
			MultiLanguageString part2 = m_Line2;
			string part3 = m_Link.ToString();

			// The two strings and the link become three lines, e.g. "A", "B" and "C" give
			// "A\r\nB\r\nC" on Windows.
			label.Text = String.Format("{0}{1}{2}{3}{4}", part1, Environment.NewLine, part2, Environment.NewLine, part3);
		}

		/// <summary>
		/// Freeing resources.
		/// </summary>
		/// <param name="disposing">Whether the call comes from Dispose()</param>
		protected virtual void Dispose(bool disposing)
		{
			// Managed controls are only released on an explicit Dispose() call.
			if (!disposing)
			{
				return;
			}
			if (m_MuLinkLabel != null)
			{
				m_MuLinkLabel.Dispose();
			}
			// Clearing both fields makes a second Dispose() skip the label and release nothing
			// further.
			m_MuLinkLabel = null;
			m_Control = null;
		}

		/// <summary>
		/// standard implementation for IDisposable interface
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
