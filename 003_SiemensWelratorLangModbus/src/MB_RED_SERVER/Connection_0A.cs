/*
 * Builds the connection-parameter page of the Modbus server: a view class that hosts a
 * fixed-layout control and always allows printing, and the control itself, whose constructor
 * creates labels, text boxes and two radio buttons at hard-coded pixel positions. Each child gets
 * a Tag string, and for most children that string names a Connection[1] member path followed by
 * qualifiers. No binding between those tags and any data happens inside these classes. The left
 * column shows CONNECT_IP_v4 fields and the right column shows CONNECT_Configured fields. A second
 * view class for a sibling page closes the file.
 */
namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
    #region using directives

    #region using directives from .NET Framework

    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    #endregion

    #region using directives from Siemens.Automation

    using Siemens.Automation.Basics;
    using Siemens.Automation.ObjectFrame;

    #endregion

    #region using directives from Siemens.Welrator

    using Siemens.Welrator.Lang.Modbus;
    using Siemens.Welrator.Tech.Framework.Editor;
    using Siemens.Automation.UI.Controls;

    #endregion

    #endregion

    /// <summary>
    /// View wrapper whose generic argument tells the base view which control to host; its only
    /// override concerns printing.
    /// </summary>
    internal class Connection_0A : TfpAbstractViewDlc<Connection_0A_Control>
    {
        /// <summary>
        /// Returns true with no condition, so printing is permitted for this page whatever its
        /// state.
        /// </summary>
        public override bool ViewPrintAllowed()
        {
            return true;
        }
    }

    /// <summary>
    /// Form body for the connection page, built entirely by the constructor below.
    /// </summary>
    class Connection_0A_Control : Siemens.Automation.UI.Controls.UserControl
    {

        /// <summary>
        /// Container for disposable components, released by the Dispose override when it is
        /// non-null.
        /// </summary>
        System.ComponentModel.IContainer components;

        public Connection_0A_Control()
        {

            // Layout is suspended while children are created and added, then resumed once at the
            // end, so positions are not recalculated after every Add.
            SuspendLayout();
            //
            //rb_para_0A
            //
            Siemens.Automation.UI.Controls.RadioButton contro_0 = new Siemens.Automation.UI.Controls.RadioButton();
            // Left-column labels start at x=12 and their fields at x=114; the right column mirrors
            // this at x=312 and x=414.
            contro_0.Location = new System.Drawing.Point(12, 9);
            contro_0.Name = "rb_para_0A";
            contro_0.Size = new System.Drawing.Size(180, 17);
            contro_0.TabIndex = 1;
            contro_0.TabStop = true;
            contro_0.MultiLanguageText = new MultiLanguageString("rb_para", typeof(Siemens.Welrator.Lang.Modbus.Resource));
            contro_0.UseVisualStyleBackColor = true;
            // Both radio buttons carry the same ActiveEstablished path and differ only in the
            // value after ##, which is False here and True on the other one.
            contro_0.Tag = "Connection[1].CONNECT_IP_v4.ActiveEstablished?Configuration##False";
            //
            //rb_config_0A
            //
            Siemens.Automation.UI.Controls.RadioButton control_1 = new Siemens.Automation.UI.Controls.RadioButton();
            control_1.Location = new System.Drawing.Point(314, 9);
            control_1.Name = "rb_config_0A";
            control_1.Size = new System.Drawing.Size(180, 17);
            control_1.TabIndex = 2;
            control_1.TabStop = true;
            control_1.MultiLanguageText = new MultiLanguageString("rb_config", typeof(Siemens.Welrator.Lang.Modbus.Resource));
            control_1.UseVisualStyleBackColor = true;
            control_1.Tag = "Connection[1].CONNECT_IP_v4.ActiveEstablished?Configuration##True";
            //
            //label_InterfaceId_para_0A
            //
            Siemens.Automation.UI.Controls.Label control_2 = new Siemens.Automation.UI.Controls.Label();
            control_2.Location = new System.Drawing.Point(12, 40);
            control_2.Name = "label_InterfaceId_para_0A";
            control_2.Size = new System.Drawing.Size(75, 13);
            control_2.TabIndex = 3;
            // Label tags repeat the path of the text box beside them with ?PlainLabel appended, so
            // a label and its field name the same member and differ only by that suffix.
            control_2.Tag = "Connection[1].CONNECT_IP_v4.InterfaceId?Configuration?PlainLabel";
            //
            //tb_IID_para_0A
            //
            Siemens.Automation.UI.Controls.TextBox control_3 = new Siemens.Automation.UI.Controls.TextBox();
            control_3.Location = new System.Drawing.Point(114, 40);
            control_3.Name = "tb_IID_para_0A";
            control_3.Size = new System.Drawing.Size(178, 20);
            control_3.TabIndex = 4;
            // Field tags end in ?Configuration with no further suffix; rows above the IP row are
            // 26 pixels apart (40, 66, 92), and each 20-pixel-high box leaves a 6-pixel gap.
            control_3.Tag = "Connection[1].CONNECT_IP_v4.InterfaceId?Configuration";
            //
            //label_ID_para_0A
            //
            Siemens.Automation.UI.Controls.Label control_4 = new Siemens.Automation.UI.Controls.Label();
            control_4.Location = new System.Drawing.Point(12, 66);
            control_4.Name = "label_ID_para_0A";
            control_4.Size = new System.Drawing.Size(95, 16);
            control_4.TabIndex = 7;
            control_4.Tag = "Connection[1].CONNECT_IP_v4.ID?Configuration?PlainLabel";
            //
            //tb_ID_para_0A
            //
            Siemens.Automation.UI.Controls.TextBox control_5 = new Siemens.Automation.UI.Controls.TextBox();
            control_5.Location = new System.Drawing.Point(114, 66);
            control_5.Name = "tb_ID_param_0A";
            control_5.Size = new System.Drawing.Size(178, 20);
            control_5.TabIndex = 8;
            control_5.Tag = "Connection[1].CONNECT_IP_v4.ID?Configuration";
            //
            //label_ip_0A
            //
            Siemens.Automation.UI.Controls.Label control_6 = new Siemens.Automation.UI.Controls.Label();
            // The IP row sits at y=128, 36 pixels below the local port row at 92, which makes a
            // wider gap than the 26-pixel pitch above it.
            control_6.Location = new System.Drawing.Point(12, 128);
            control_6.Name = "label_ip_0A";
            control_6.Size = new System.Drawing.Size(75, 13);
            control_6.TabIndex = 11;
            // The label names RemoteAddress.ADDR[1], while the four octet boxes beside it use
            // short_ip_n_0A tags that are not member paths.
            control_6.Tag = "Connection[1].CONNECT_IP_v4.RemoteAddress.ADDR[1]?Configuration?PlainLabel";
            //
            //tb_ip_1_0A
            //
            Siemens.Automation.UI.Controls.TextBox control_7 = new Siemens.Automation.UI.Controls.TextBox();
            // Octet boxes are 40 wide at x=114, 160, 206 and 252, a 46-pixel step, so the fourth
            // ends at 292, the same right edge as the 178-wide fields (114+178).
            control_7.Location = new System.Drawing.Point(114, 128);
            control_7.Name = "tb_ip_1_0A";
            control_7.Size = new System.Drawing.Size(40, 20);
            control_7.TabIndex = 12;
            // MaxLength 3 limits typed input to three characters, enough for a decimal octet such
            // as 255; it does not by itself reject values above 255 or non-digits.
            control_7.MaxLength = 3;
            control_7.Tag = "short_ip_1_0A?Configuration";
            //
            //tb_ip_2_0A
            //
            Siemens.Automation.UI.Controls.TextBox control_8 = new Siemens.Automation.UI.Controls.TextBox();
            control_8.Location = new System.Drawing.Point(160, 128);
            control_8.Name = "tb_ip_2_0A";
            control_8.Size = new System.Drawing.Size(40, 20);
            control_8.TabIndex = 13;
            control_8.MaxLength = 3;
            control_8.Tag = "short_ip_2_0A?Configuration";
            //
            //tb_ip_3_0A
            //
            Siemens.Automation.UI.Controls.TextBox control_9 = new Siemens.Automation.UI.Controls.TextBox();
            control_9.Location = new System.Drawing.Point(206, 128);
            control_9.Name = "tb_ip_3_0A";
            control_9.Size = new System.Drawing.Size(40, 20);
            control_9.TabIndex = 14;
            control_9.MaxLength = 3;
            control_9.Tag = "short_ip_3_0A?Configuration";
            //
            //tb_ip_4_0A
            //
            Siemens.Automation.UI.Controls.TextBox control_10 = new Siemens.Automation.UI.Controls.TextBox();
            control_10.Location = new System.Drawing.Point(252, 128);
            control_10.Name = "tb_ip_4_0A";
            control_10.Size = new System.Drawing.Size(40, 20);
            control_10.TabIndex = 15;
            control_10.MaxLength = 3;
            control_10.Tag = "short_ip_4_0A?Configuration";
            //
            //label_rem_port_0A
            //
            Siemens.Automation.UI.Controls.Label control_11 = new Siemens.Automation.UI.Controls.Label();
            // Remote port is the bottom row at y=154; with a height of 20 it ends at 174, inside
            // the 180-pixel control height set below.
            control_11.Location = new System.Drawing.Point(12, 154);
            control_11.Name = "label_rem_port_0A";
            control_11.Size = new System.Drawing.Size(80, 13);
            control_11.TabIndex = 16;
            control_11.Tag = "Connection[1].CONNECT_IP_v4.RemotePort?Configuration?PlainLabel";
            //
            //tb_rem_port_0A
            //
            Siemens.Automation.UI.Controls.TextBox control_12 = new Siemens.Automation.UI.Controls.TextBox();
            control_12.Location = new System.Drawing.Point(114, 154);
            control_12.Name = "tb_rem_port_0A";
            control_12.Size = new System.Drawing.Size(178, 20);
            control_12.TabIndex = 17;
            control_12.Tag = "Connection[1].CONNECT_IP_v4.RemotePort?Configuration";
            //
            //label_loc_port_0A
            //
            Siemens.Automation.UI.Controls.Label control_13 = new Siemens.Automation.UI.Controls.Label();
            control_13.Location = new System.Drawing.Point(12, 92);
            control_13.Name = "label_loc_port_0A";
            control_13.Size = new System.Drawing.Size(75, 13);
            control_13.TabIndex = 18;
            // TabIndex 18 and 19 come after the remote port's 16 and 17, so tabbing reaches this
            // row after the bottom row even though it is drawn above the IP row.
            control_13.Tag = "Connection[1].CONNECT_IP_v4.LocalPort?Configuration?PlainLabel";
            //
            //tb_loc_port_0A
            //
            Siemens.Automation.UI.Controls.TextBox control_14 = new Siemens.Automation.UI.Controls.TextBox();
            control_14.Location = new System.Drawing.Point(114, 92);
            control_14.Name = "tb_loc_port_0A";
            control_14.Size = new System.Drawing.Size(178, 20);
            control_14.TabIndex = 19;
            control_14.Tag = "Connection[1].CONNECT_IP_v4.LocalPort?Configuration";
            //
            //label_InterfaceId_config_0A
            //
            Siemens.Automation.UI.Controls.Label control_15 = new Siemens.Automation.UI.Controls.Label();
            // The right column holds only InterfaceId and ID, taken from CONNECT_Configured
            // instead of CONNECT_IP_v4 and placed on the same rows as their left-column
            // counterparts.
            control_15.Location = new System.Drawing.Point(312, 40);
            control_15.Name = "label_InterfaceId_config_0A";
            control_15.Size = new System.Drawing.Size(75, 13);
            // TabIndex 5 and 6 fall between the left InterfaceId pair (3, 4) and the left ID pair
            // (7, 8), so tab order crosses each row before moving down.
            control_15.TabIndex = 5;
            control_15.Tag = "Connection[1].CONNECT_Configured.InterfaceId?Configuration?PlainLabel";
            //
            //tb_IID_config_0A
            //
            Siemens.Automation.UI.Controls.TextBox control_16 = new Siemens.Automation.UI.Controls.TextBox();
            control_16.Location = new System.Drawing.Point(414, 40);
            control_16.Name = "tb_IID_config_0A";
            control_16.Size = new System.Drawing.Size(178, 20);
            control_16.TabIndex = 6;
            control_16.Tag = "Connection[1].CONNECT_Configured.InterfaceId?Configuration";
            //
            //label_ID_config_0A
            //
            Siemens.Automation.UI.Controls.Label control_17 = new Siemens.Automation.UI.Controls.Label();
            control_17.Location = new System.Drawing.Point(312, 66);
            control_17.Name = "label_ID_config_0A";
            control_17.Size = new System.Drawing.Size(95, 16);
            control_17.TabIndex = 9;
            control_17.Tag = "Connection[1].CONNECT_Configured.ID?Configuration?PlainLabel";
            //
            //tb_ID_config_0A
            //
            Siemens.Automation.UI.Controls.TextBox control_18 = new Siemens.Automation.UI.Controls.TextBox();
            control_18.Location = new System.Drawing.Point(414, 66);
            control_18.Name = "tb_ID_config_0A";
            control_18.Size = new System.Drawing.Size(178, 20);
            control_18.TabIndex = 10;
            control_18.Tag = "Connection[1].CONNECT_Configured.ID?Configuration";
            //
            //Connection_0A_Control
            //
            this.Size = new Size(600, 180);
            this.AutoScroll = false;
            // Add order sets only the z-order, and the first control added is frontmost; keyboard
            // order comes from the TabIndex values above.
            this.Controls.Add(control_18);
            this.Controls.Add(control_16);
            this.Controls.Add(control_17);
            this.Controls.Add(control_15);
            this.Controls.Add(control_10);
            this.Controls.Add(control_9);
            this.Controls.Add(control_8);
            this.Controls.Add(control_14);
            this.Controls.Add(control_12);
            this.Controls.Add(control_7);
            this.Controls.Add(control_5);
            this.Controls.Add(control_3);
            this.Controls.Add(control_13);
            this.Controls.Add(control_11);
            this.Controls.Add(control_6);
            this.Controls.Add(control_4);
            this.Controls.Add(control_2);
            this.Controls.Add(control_1);
            this.Controls.Add(contro_0);
            this.Name = "Connection_0A_Control";
            // AutoScaleMode.None keeps the hard-coded pixel positions and sizes from being
            // rescaled for font or DPI differences.
            this.AutoScaleMode = AutoScaleMode.None;
            // Ends the suspension begun at the top without forcing an immediate layout pass.
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit Dispose (disposing true) and only if
            // the container exists; a finalizer call skips them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both cases so the base control can release its own resources.
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Second view for the sibling page, hosting Connection_0B_Control and, like Connection_0A,
    /// allowing printing unconditionally.
    /// </summary>
    class Connection_0B : TfpAbstractViewDlc<Connection_0B_Control>
    {
        public override bool ViewPrintAllowed()
        {
            return true;
        }
    }
}
