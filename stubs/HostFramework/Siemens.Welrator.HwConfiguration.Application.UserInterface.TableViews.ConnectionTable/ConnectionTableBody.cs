// Part of the stand-in for the host framework.
using System.Windows.Forms;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.HwConfiguration.Application.UserInterface.TableViews.ConnectionTable
{
    /// <summary>The body of the connection table: a read-only table whose Delete key asks for the selected rows to be deleted.</summary>
    public class ConnectionTableBody : DataGridView
    {
        public ConnectionTableBody()
        {
            Name = "ConnectionTableBody";
            Dock = DockStyle.Fill;
            ReadOnly = true;
            AllowUserToAddRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Columns.Add("LocalConnection", "Local connection");
            Columns.Add("Partner", "Partner");
            Columns.Add("PartnerTarget", "Partner end point");
        }

        public event DeleteRequestedEventHandler DeleteRequested;

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Delete && DeleteRequested != null)
            {
                DeleteRequested(this, new SelectEventArgs());
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
