/*
 * Defines a printable view that hosts a user control with three checkboxes, one for each Modbus
 * connection setting. The control identifies each box only by its Tag string.
 */
using System.Windows.Forms;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Automation.UI.Controls;
using System.Drawing;
using System.ComponentModel;

using CheckBox = Siemens.Automation.UI.Controls.CheckBox;

namespace Siemens.Welrator.Lang.Modbus.MB_PN_PARAM
{
    internal class General
        : TfpAbstractViewDlc<General_Control>
    {
        /// <summary>
        /// Printing is allowed for this view in every state.
        /// </summary>
        public override bool ViewPrintAllowed()
        {
            //Print Always all
            return true;
        }
    }

    internal class General_Control : Siemens.Automation.UI.Controls.UserControl
    {
        private IContainer components = null;

        public General_Control()
        {

            // Layout is suspended while the controls are added and resumed with false, so no
            // immediate layout pass is forced.
            SuspendLayout();

            // Controls (three checkboxes linked with Tag)
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            // Set the scroll bar property
            // The form is too small so the user can use the scroll bar
            this.AutoScroll = true;
            this.Name = "General_Control";
            // At 600×300 the area can be smaller than its host, and AutoScroll then shows scroll
            // bars.
            this.Size = new Size(600, 300);

            // The boxes sit at x = 20, with y = 6, 32 and 56.
            CheckBox serverClient = new CheckBox();
            serverClient.Location = new Point(20, 6);
            serverClient.Size = new Size(150, 18);
            serverClient.Name = "Server/Client";
            // No handlers are attached in this class, so each Tag string is the only link a box
            // carries to its setting.
            serverClient.Tag = "Modbus settings.server_client?Configuration";
            this.Controls.Add(serverClient);

            CheckBox singleWrite = new CheckBox();
            singleWrite.Location = new Point(20, 32);
            singleWrite.Size = new Size(320, 18);
            singleWrite.Name = "Single write";
            singleWrite.Tag = "Modbus settings.single_write?Configuration";
            this.Controls.Add(singleWrite);

            CheckBox connectAtStartup = new CheckBox();
            connectAtStartup.Location = new Point(20, 56);
            connectAtStartup.Size = new Size(200, 18);
            connectAtStartup.Name = "Connect at startup";
            connectAtStartup.Tag = "Modbus settings.connect_at_startup?Configuration";
            this.Controls.Add(connectAtStartup);

            ResumeLayout(false);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal, not during
            // finalization.
            if (disposing)
            {
                // Dispose the container.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
