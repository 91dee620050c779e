/*
 * Builds the Modbus connection settings page. ModbusSettings hosts ModbusSettings_Control in a
 * printable framework view. The control's constructor lays out seven rows on a fixed 600 by 180
 * pixel area, spaced 26 px apart starting at y 6, with captions at x 6 and editors from x 190. The
 * control attaches no event handlers and tells its editors apart only by their Tag strings, which
 * join a setting path or name with "?Configuration" and optional suffixes.
 */
using System.Drawing;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Automation.Basics;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using System.Windows.Forms;
using System.ComponentModel;

namespace Siemens.Welrator.Lang.Modbus.MB_PN_PARAM
{
    /// <summary>
    /// Adds nothing to the framework view base except allowing the view to be printed in every
    /// case.
    /// </summary>
    class ModbusSettings : TfpAbstractViewDlc<ModbusSettings_Control>
    {
        public override bool ViewPrintAllowed() { return true; }
    }

    /// <summary>
    /// Creates all twenty child controls in its constructor at absolute pixel positions; no
    /// controls are added later.
    /// </summary>
    class ModbusSettings_Control : Siemens.Automation.UI.Controls.UserControl
    {
        private IContainer components = null;

        public ModbusSettings_Control() : base()
        {
            // Layout stays suspended while the children are added and is resumed at the end, so
            // the control is not laid out again after each Add.
            this.SuspendLayout();
            // AutoScaleMode None keeps the hard-coded pixel positions from being rescaled. With
            // AutoScroll off, everything must fit in 600 by 180: the last row starts at y 162 and
            // is 18 px high, ending exactly at 180.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = false;
            this.Name = "ModbusSettings_Control";
            this.Size = new Size(600, 180);

            Siemens.Automation.UI.Controls.Label lbl_0 = new Siemens.Automation.UI.Controls.Label();
            lbl_0.LabelLines = LabelLine.Two;
            lbl_0.Location = new Point(6, 6);
            lbl_0.SchemaType = SchemaType.NONE;
            lbl_0.Size = new Size(150, 18);
            // This caption gets no Text here. Its Tag repeats the text box's path with a "?Label"
            // suffix, whereas lbl_2, lbl_3 and lbl_5 set MultiLanguageText directly and carry no
            // Tag.
            lbl_0.Tag = "Connection settings.id?Configuration?Label";

            this.Controls.Add(lbl_0);

            Siemens.Automation.UI.Controls.TextBox tb_0 = new Siemens.Automation.UI.Controls.TextBox();
            tb_0.Size = new Size(80, 18);
            tb_0.Location = new Point(190, 6);
            tb_0.MaxLength = 7;
            tb_0.Tag = "Connection settings.id?Configuration";
            tb_0.Text = "Connection ID";

            this.Controls.Add(tb_0);

            Siemens.Automation.UI.Controls.Label lbl_1 = new Siemens.Automation.UI.Controls.Label();
            lbl_1.LabelLines = LabelLine.Two;
            lbl_1.Location = new Point(6, 32);
            lbl_1.SchemaType = SchemaType.NONE;
            lbl_1.Size = new Size(150, 18);
            lbl_1.Tag = "Connection settings.active_est?Configuration?Label";

            this.Controls.Add(lbl_1);

            // The two radio buttons share one setting path, and their Tags differ only in the
            // "##True" and "##False" suffixes. rb_passive sits at x 255, which is 190 plus the 60
            // px width plus a 5 px gap.
            Siemens.Automation.UI.Controls.RadioButton rb_active = new Siemens.Automation.UI.Controls.RadioButton();
            rb_active.Location = new Point(190, 30);
            rb_active.Size = new Size(60, 18);
            rb_active.Text = Resource.active;
            // Text is set once from Resource, and MultiLanguageText is keyed by the same resource
            // name "active".
            rb_active.MultiLanguageText = new MultiLanguageString("active", typeof(Resource));
            rb_active.Tag = "Connection settings.active_est?Configuration##True";

            this.Controls.Add(rb_active);

            Siemens.Automation.UI.Controls.RadioButton rb_passive = new Siemens.Automation.UI.Controls.RadioButton();
            rb_passive.Location = new Point(255, 30);
            rb_passive.Text = Resource.passiv;
            rb_passive.MultiLanguageText = new MultiLanguageString("passiv", typeof(Resource));
            rb_passive.Tag = "Connection settings.active_est?Configuration##False";

            this.Controls.Add(rb_passive);

            Siemens.Automation.UI.Controls.Label lbl_2 = new Siemens.Automation.UI.Controls.Label();
            lbl_2.LabelLines = LabelLine.Two;
            lbl_2.Location = new Point(6, 58);
            lbl_2.SchemaType = SchemaType.NONE;
            lbl_2.Size = new Size(150, 18);
            // lbl_2 takes its caption only from resources and has no Tag, so unlike lbl_0 and
            // lbl_1 it is not tied to a setting path.
            lbl_2.Text = Resource.conn_specified;
            lbl_2.MultiLanguageText = new MultiLanguageString("conn_specified", typeof(Resource));

            this.Controls.Add(lbl_2);

            Siemens.Automation.UI.Controls.CheckBox cb_conn = new Siemens.Automation.UI.Controls.CheckBox();
            cb_conn.Location = new Point(190, 58);
            cb_conn.Text = Resource.conn_specified_cb;
            cb_conn.MultiLanguageText = new MultiLanguageString("conn_specified_cb", typeof(Resource));
            cb_conn.Size = new Size(250, 18);
            // This Tag is a bare name without the "Connection settings." prefix used by the rows
            // above.
            cb_conn.Tag = "enable_cb?Configuration";

            this.Controls.Add(cb_conn);

            Siemens.Automation.UI.Controls.Label lbl_6 = new Siemens.Automation.UI.Controls.Label();
            lbl_6.LabelLines = LabelLine.Two;
            lbl_6.Location = new Point(6, 84);
            lbl_6.SchemaType = SchemaType.NONE;
            lbl_6.Size = new Size(150, 18);
            // The "?PlainLabel" suffix differs from the "?Label" suffix on the first two captions;
            // lbl_9 uses the same suffix.
            lbl_6.Tag = "Connection settings.rem_staddr.rem_staddr[1]?Configuration?PlainLabel";

            this.Controls.Add(lbl_6);

            // Four boxes, each 40 px wide and limited to three characters, sit 45 px apart at x
            // 190, 235, 280 and 325. The last one ends at 365, next to the 176 px combo box below,
            // which ends at 366. Their Tags run from short_ip_1 to short_ip_4.
            Siemens.Automation.UI.Controls.TextBox ipadr1 = new Siemens.Automation.UI.Controls.TextBox();
            ipadr1.Location = new Point(190, 84);
            ipadr1.Size = new Size(40, 18);
            ipadr1.Tag = "short_ip_1?Configuration";
            ipadr1.Hexadecimal = false;
            ipadr1.MaxLength = 3;

            this.Controls.Add(ipadr1);

            Siemens.Automation.UI.Controls.TextBox ipadr2 = new Siemens.Automation.UI.Controls.TextBox();
            ipadr2.Location = new Point(235, 84);
            ipadr2.Size = new Size(40, 18);
            ipadr2.Tag = "short_ip_2?Configuration";
            ipadr2.Hexadecimal = false;
            ipadr2.MaxLength = 3;

            this.Controls.Add(ipadr2);

            Siemens.Automation.UI.Controls.TextBox ipadr3 = new Siemens.Automation.UI.Controls.TextBox();
            ipadr3.Location = new Point(280, 84);
            ipadr3.Size = new Size(40, 18);
            ipadr3.Tag = "short_ip_3?Configuration";
            ipadr3.Hexadecimal = false;
            ipadr3.MaxLength = 3;

            this.Controls.Add(ipadr3);

            Siemens.Automation.UI.Controls.TextBox ipadr4 = new Siemens.Automation.UI.Controls.TextBox();
            ipadr4.Location = new Point(325, 84);
            ipadr4.Size = new Size(40, 18);
            ipadr4.Tag = "short_ip_4?Configuration";
            ipadr4.Hexadecimal = false;
            ipadr4.MaxLength = 3;

            this.Controls.Add(ipadr4);

            Siemens.Automation.UI.Controls.Label lbl_9 = new Siemens.Automation.UI.Controls.Label();
            lbl_9.LabelLines = LabelLine.Two;
            lbl_9.Location = new Point(6, 110);
            lbl_9.SchemaType = SchemaType.NONE;
            lbl_9.Size = new Size(150, 18);
            lbl_9.Tag = "Connection settings.local_device_id?Configuration?PlainLabel";

            this.Controls.Add(lbl_9);

            // No items are added here, so the list starts empty. Its Tag is the same path that
            // lbl_9 uses without the "?PlainLabel" suffix.
            Siemens.Automation.UI.Controls.ComboBox devid = new Siemens.Automation.UI.Controls.ComboBox();
            devid.Location = new Point(190, 110);
            devid.Size = new Size(176, 18);
            devid.Tag = "Connection settings.local_device_id?Configuration";

            this.Controls.Add(devid);

            Siemens.Automation.UI.Controls.Label lbl_3 = new Siemens.Automation.UI.Controls.Label();
            lbl_3.LabelLines = LabelLine.Two;
            lbl_3.Location = new Point(6, 136);
            lbl_3.SchemaType = SchemaType.NONE;
            lbl_3.Size = new Size(150, 18);
            lbl_3.MultiLanguageText = new MultiLanguageString("local_port", typeof(Resource));

            this.Controls.Add(lbl_3);

            // The port row pairs a text box at x 190 with a check box at x 280 that uses the
            // "specify_port" caption. The remote row below uses the same caption, so only the
            // Tags, tb_/cb_ with loc or rem, tell the four controls apart.
            Siemens.Automation.UI.Controls.TextBox tb_loc_port = new Siemens.Automation.UI.Controls.TextBox();
            tb_loc_port.Location = new Point(190, 136);
            tb_loc_port.Size = new Size(80, 18);
            tb_loc_port.Tag = "tb_loc_port?Configuration";

            this.Controls.Add(tb_loc_port);

            Siemens.Automation.UI.Controls.CheckBox cb_loc_port = new Siemens.Automation.UI.Controls.CheckBox();
            cb_loc_port.Location = new Point(280, 136);
            cb_loc_port.MultiLanguageText = new MultiLanguageString("specify_port", typeof(Resource));
            cb_loc_port.Tag = "cb_loc_port?Configuration";

            this.Controls.Add(cb_loc_port);

            Siemens.Automation.UI.Controls.Label lbl_5 = new Siemens.Automation.UI.Controls.Label();
            lbl_5.LabelLines = LabelLine.Two;
            lbl_5.Location = new Point(6, 162);
            lbl_5.SchemaType = SchemaType.NONE;
            lbl_5.Size = new Size(150, 18);
            lbl_5.MultiLanguageText = new MultiLanguageString("partner_port", typeof(Resource));

            this.Controls.Add(lbl_5);

            // Mirrors the local port row 26 px lower, with rem in place of loc in both Tags and
            // the partner_port caption on lbl_5.
            Siemens.Automation.UI.Controls.TextBox tb_rem_port = new Siemens.Automation.UI.Controls.TextBox();
            tb_rem_port.Location = new Point(190, 162);
            tb_rem_port.Size = new Size(80, 18);
            tb_rem_port.Tag = "tb_rem_port?Configuration";

            this.Controls.Add(tb_rem_port);

            Siemens.Automation.UI.Controls.CheckBox cb_rem_port = new Siemens.Automation.UI.Controls.CheckBox();
            cb_rem_port.Location = new Point(280, 162);
            cb_rem_port.MultiLanguageText = new MultiLanguageString("specify_port", typeof(Resource));
            cb_rem_port.Tag = "cb_rem_port?Configuration";

            this.Controls.Add(cb_rem_port);

            // Passing false resumes layout without forcing an immediate layout pass over the
            // children that were just added.
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// Disposes components only when disposing is true and the field is set, then calls
        /// base.Dispose on both the disposing and the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
