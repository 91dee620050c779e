/*
 * Builds, entirely in code, two fixed-layout editor panels for Modbus server connection entries,
 * and declares two view classes that host such panels. Each panel constructor creates two radio
 * buttons plus labels and text boxes, places them at hard-coded pixel positions, and gives each a
 * Tag string naming a field of one Connection array element: index 3 for the 0B panel and index 2
 * for the 1A panel. The left column holds CONNECT_IP_v4 fields and the right column
 * CONNECT_Configured fields, while both radio buttons carry the same ActiveEstablished path with
 * the values False and True. The view classes derive from TfpAbstractViewDlc, parameterised by
 * their panel type, and change only the print permission. No event handlers are wired here; the
 * panels carry only layout and Tag metadata.
 */
using System;
using System.Drawing;
using Siemens.Welrator.Lang.Modbus;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
    #region Connection_0B
    /// <summary>
    /// Definition of control for the edition of configured and parameterized connection 0B
    /// </summary>
    internal class Connection_0B_Control : Siemens.Automation.UI.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Connection_0B_Control"/> class.
        /// </summary>
        public Connection_0B_Control()
        {
            // Layout is suspended while nineteen children are configured and added, so each
            // property change or Controls.Add does not trigger its own layout pass; the matching
            // ResumeLayout comes after the last Add.
            this.SuspendLayout();
            // Scaling is off so the hard-coded pixel positions below stay as written; the 600 by
            // 180 size fits everything, since the widest row ends at x=592 (414+178) and the
            // lowest box at y=174 (154+20), which is also why scrolling can stay off.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = false;
            this.Name = "Connection_0B_Control";
            this.Size = new System.Drawing.Size(600, 180);

            // Only the two radio captions are resolved through this resource type, by the keys
            // rb_para and rb_config; labels and text boxes get no caption in this constructor.
            Type resType = typeof(Siemens.Welrator.Lang.Modbus.Resource);

            // The two radio buttons name the same path,
            // Connection[3].CONNECT_IP_v4.ActiveEstablished, and differ only in the value after
            // '##': this one carries False and sits above the left (CONNECT_IP_v4) column, while
            // rb_config carries True and sits at x=314 above the right (CONNECT_Configured)
            // column.
            RadioButton rb_para = new RadioButton();
            rb_para.Location = new System.Drawing.Point(12, 9);
            rb_para.Name = "rb_para_0B";
            rb_para.Size = new System.Drawing.Size(180, 17);
            rb_para.TabIndex = 1;
            rb_para.TabStop = true;
            rb_para.MultiLanguageText = new MultiLanguageString("rb_para", resType);
            rb_para.UseVisualStyleBackColor = true;
            rb_para.Tag = "Connection[3].CONNECT_IP_v4.ActiveEstablished?Configuration##False";

            RadioButton rb_config = new RadioButton();
            rb_config.Location = new System.Drawing.Point(314, 9);
            rb_config.Name = "rb_config_0B";
            rb_config.Size = new System.Drawing.Size(180, 17);
            rb_config.TabIndex = 2;
            rb_config.TabStop = true;
            rb_config.MultiLanguageText = new MultiLanguageString("rb_config", resType);
            rb_config.UseVisualStyleBackColor = true;
            rb_config.Tag = "Connection[3].CONNECT_IP_v4.ActiveEstablished?Configuration##True";

            // Each label's Tag repeats the path of the text box beside it and appends
            // '?PlainLabel'; for example, this label and tb_IID_para both name
            // Connection[3].CONNECT_IP_v4.InterfaceId, so the two must be kept in step when a path
            // changes.
            Label label_InterfaceId_para = new Label();
            label_InterfaceId_para.Location = new System.Drawing.Point(12, 40);
            label_InterfaceId_para.Name = "label_InterfaceId_para_0B";
            label_InterfaceId_para.Size = new System.Drawing.Size(75, 13);
            label_InterfaceId_para.TabIndex = 3;
            label_InterfaceId_para.Tag = "Connection[3].CONNECT_IP_v4.InterfaceId?Configuration?PlainLabel";

            TextBox tb_IID_para = new TextBox();
            tb_IID_para.Location = new System.Drawing.Point(114, 40);
            tb_IID_para.Name = "tb_IID_para_0B";
            tb_IID_para.Size = new System.Drawing.Size(178, 20);
            // Tab indices alternate between columns row by row: 3/4 here, 5/6 for the configured
            // InterfaceId on the right, then 7/8 and 9/10 for the ID row, so focus crosses to the
            // right column before moving down.
            tb_IID_para.TabIndex = 4;
            tb_IID_para.Tag = "Connection[3].CONNECT_IP_v4.InterfaceId?Configuration";

            Label label_ID_para = new Label();
            label_ID_para.Location = new System.Drawing.Point(12, 66);
            label_ID_para.Name = "label_ID_para_0B";
            label_ID_para.Size = new System.Drawing.Size(95, 16);
            label_ID_para.TabIndex = 7;
            label_ID_para.Tag = "Connection[3].CONNECT_IP_v4.ID?Configuration?PlainLabel";

            TextBox tb_ID_param = new TextBox();
            tb_ID_param.Location = new System.Drawing.Point(114, 66);
            tb_ID_param.Name = "tb_ID_param_0B";
            tb_ID_param.Size = new System.Drawing.Size(178, 20);
            tb_ID_param.TabIndex = 8;
            tb_ID_param.Tag = "Connection[3].CONNECT_IP_v4.ID?Configuration";

            // One label covers all four address boxes; its Tag points at RemoteAddress.ADDR[1],
            // while the boxes themselves carry short_ip_n_0B names rather than Connection paths.
            Label label_ip = new Label();
            label_ip.Location = new System.Drawing.Point(12, 128);
            label_ip.Name = "label_ip_0B";
            label_ip.Size = new System.Drawing.Size(75, 13);
            label_ip.TabIndex = 11;
            label_ip.Tag = "Connection[3].CONNECT_IP_v4.RemoteAddress.ADDR[1]?Configuration?PlainLabel";

            // The four octet boxes are 40 px wide with 6 px gaps, starting at 114, 160, 206 and
            // 252, so the last one ends at 292, the same right edge as the 178 px boxes that start
            // at 114. MaxLength 3 caps each box at three characters, such as 255; no digit or
            // range check is done here.
            TextBox tb_ip_1 = new TextBox();
            tb_ip_1.Location = new System.Drawing.Point(114, 128);
            tb_ip_1.Name = "tb_ip_1_0B";
            tb_ip_1.Size = new System.Drawing.Size(40, 20);
            tb_ip_1.TabIndex = 12;
            tb_ip_1.MaxLength = 3;
            tb_ip_1.Tag = "short_ip_1_0B?Configuration";

            TextBox tb_ip_2 = new TextBox();
            tb_ip_2.Location = new System.Drawing.Point(160, 128);
            tb_ip_2.Name = "tb_ip_2_0B";
            tb_ip_2.Size = new System.Drawing.Size(40, 20);
            tb_ip_2.TabIndex = 13;
            tb_ip_2.MaxLength = 3;
            tb_ip_2.Tag = "short_ip_2_0B?Configuration";

            TextBox tb_ip_3 = new TextBox();
            tb_ip_3.Location = new System.Drawing.Point(206, 128);
            tb_ip_3.Name = "tb_ip_3_0B";
            tb_ip_3.Size = new System.Drawing.Size(40, 20);
            tb_ip_3.TabIndex = 14;
            tb_ip_3.MaxLength = 3;
            tb_ip_3.Tag = "short_ip_3_0B?Configuration";

            TextBox tb_ip_4 = new TextBox();
            tb_ip_4.Location = new System.Drawing.Point(252, 128);
            tb_ip_4.Name = "tb_ip_4_0B";
            tb_ip_4.Size = new System.Drawing.Size(40, 20);
            tb_ip_4.TabIndex = 15;
            tb_ip_4.MaxLength = 3;
            tb_ip_4.Tag = "short_ip_4_0B?Configuration";

            // Remote port sits on the bottom row (y=154) and local port above the address row
            // (y=92), yet their tab indices are 16/17 and 18/19, so tabbing reaches local port
            // last, after remote port.
            Label label_rem_port = new Label();
            label_rem_port.Location = new System.Drawing.Point(12, 154);
            label_rem_port.Name = "label_rem_port_0B";
            label_rem_port.Size = new System.Drawing.Size(80, 13);
            label_rem_port.TabIndex = 16;
            label_rem_port.Tag = "Connection[3].CONNECT_IP_v4.RemotePort?Configuration?PlainLabel";

            TextBox tb_rem_port = new TextBox();
            tb_rem_port.Location = new System.Drawing.Point(114, 154);
            tb_rem_port.Name = "tb_rem_port_0B";
            tb_rem_port.Size = new System.Drawing.Size(178, 20);
            tb_rem_port.TabIndex = 17;
            // Port boxes are full width (178 px) and, unlike the octet boxes, set no MaxLength, so
            // their input length is not limited in this constructor.
            tb_rem_port.Tag = "Connection[3].CONNECT_IP_v4.RemotePort?Configuration";

            Label label_loc_port = new Label();
            label_loc_port.Location = new System.Drawing.Point(12, 92);
            label_loc_port.Name = "label_loc_port_0B";
            label_loc_port.Size = new System.Drawing.Size(75, 13);
            label_loc_port.TabIndex = 18;
            label_loc_port.Tag = "Connection[3].CONNECT_IP_v4.LocalPort?Configuration?PlainLabel";

            TextBox tb_loc_port = new TextBox();
            tb_loc_port.Location = new System.Drawing.Point(114, 92);
            tb_loc_port.Name = "tb_loc_port_0B";
            tb_loc_port.Size = new System.Drawing.Size(178, 20);
            tb_loc_port.TabIndex = 19;
            tb_loc_port.Tag = "Connection[3].CONNECT_IP_v4.LocalPort?Configuration";


            //Connection - configured
            Label label_InterfaceId_config = new Label();
            label_InterfaceId_config.Location = new System.Drawing.Point(312, 40);
            label_InterfaceId_config.Name = "label_InterfaceId_config_0B";
            label_InterfaceId_config.Size = new System.Drawing.Size(75, 13);
            label_InterfaceId_config.TabIndex = 5;
            // Right-column labels start at x=312 and boxes at x=414, keeping the left column's 102
            // px offset (12 to 114) and its row heights 40 and 66; the configured side offers only
            // the InterfaceId and ID rows, with no port or address fields.
            label_InterfaceId_config.Tag = "Connection[3].CONNECT_Configured.InterfaceId?Configuration?PlainLabel";

            TextBox tb_IID_config = new TextBox();
            tb_IID_config.Location = new System.Drawing.Point(414, 40);
            tb_IID_config.Name = "tb_IID_config_0B";
            tb_IID_config.Size = new System.Drawing.Size(178, 20);
            tb_IID_config.TabIndex = 6;
            tb_IID_config.Tag = "Connection[3].CONNECT_Configured.InterfaceId?Configuration";

            Label label_ID_config = new Label();
            label_ID_config.Location = new System.Drawing.Point(312, 66);
            label_ID_config.Name = "label_ID_config_0B";
            label_ID_config.Size = new System.Drawing.Size(95, 16);
            label_ID_config.TabIndex = 9;
            label_ID_config.Tag = "Connection[3].CONNECT_Configured.ID?Configuration?PlainLabel";

            TextBox tb_ID_config = new TextBox();
            tb_ID_config.Location = new System.Drawing.Point(414, 66);
            tb_ID_config.Name = "tb_ID_config_0B";
            tb_ID_config.Size = new System.Drawing.Size(178, 20);
            tb_ID_config.TabIndex = 10;
            tb_ID_config.Tag = "Connection[3].CONNECT_Configured.ID?Configuration";

            // Add order sets only the child index and z-order; focus order comes from the explicit
            // TabIndex values, so reordering these calls does not change tabbing, and since no two
            // controls overlap the z-order has no visible effect.
            this.Controls.Add(tb_ID_config);
            this.Controls.Add(tb_IID_config);
            this.Controls.Add(label_ID_config);
            this.Controls.Add(label_InterfaceId_config);

            //Port/IP
            this.Controls.Add(tb_ip_4);
            this.Controls.Add(tb_ip_3);
            this.Controls.Add(tb_ip_2);
            this.Controls.Add(tb_loc_port);
            this.Controls.Add(tb_rem_port);
            this.Controls.Add(tb_ip_1);

            this.Controls.Add(tb_ID_param);
            this.Controls.Add(tb_IID_para);
            this.Controls.Add(label_loc_port);
            this.Controls.Add(label_rem_port);
            this.Controls.Add(label_ip);
            this.Controls.Add(label_ID_para);
            this.Controls.Add(label_InterfaceId_para);
            this.Controls.Add(rb_config);
            this.Controls.Add(rb_para);

            // ResumeLayout(false) lifts the suspension without forcing an immediate layout pass;
            // every child already has an absolute position and size, so none is needed at this
            // point.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose (disposing true), not during
            // finalization; base.Dispose runs in both cases and stays last so the base control's
            // own cleanup follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
    #endregion
    #region Connection_1A
    /// <summary>
    /// View class for the 1A entry: TfpAbstractViewDlc is parameterised with Connection_1A_Control,
    /// the panel bound to Connection[2], and this subclass overrides only the print permission.
    /// </summary>
    class Connection_1A : TfpAbstractViewDlc<Connection_1A_Control>
    {

        /// <summary>
        /// Indicates if printing is allowed for the Dlc
        /// </summary>
        /// <returns></returns>
        public override bool ViewPrintAllowed()
        {
            // Printing is allowed unconditionally, with no dependence on the panel's state or
            // contents.
            return true;
        }
    }
    #endregion
    #region definitions for Connection_1A_Control
    /// <summary>
    /// Definition of control for the edition of configured and parameterized connection 1A
    /// </summary>
    internal class Connection_1A_Control : Siemens.Automation.UI.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Connection_1A_Control"/> class.
        /// </summary>
        public Connection_1A_Control()
        {
            // Same construction as Connection_0B_Control, with every control name suffixed _1A and
            // every path pointing at Connection[2] instead of Connection[3]; positions, sizes and
            // tab indices match, so a layout change has to be repeated in both constructors.
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = false;
            this.Name = "Connection_1A_Control";
            this.Size = new System.Drawing.Size(600, 180);

            Type resType = typeof(Siemens.Welrator.Lang.Modbus.Resource);

            RadioButton rb_para = new RadioButton();
            rb_para.Location = new System.Drawing.Point(12, 9);
            rb_para.Name = "rb_para_1A";
            rb_para.Size = new System.Drawing.Size(180, 17);
            rb_para.TabIndex = 1;
            rb_para.TabStop = true;
            rb_para.MultiLanguageText = new MultiLanguageString("rb_para", resType);
            rb_para.UseVisualStyleBackColor = true;
            // As in the 0B panel, False marks the left, CONNECT_IP_v4 choice and True the right,
            // CONNECT_Configured choice, both on Connection[2].CONNECT_IP_v4.ActiveEstablished.
            rb_para.Tag = "Connection[2].CONNECT_IP_v4.ActiveEstablished?Configuration##False";

            RadioButton rb_config = new RadioButton();
            rb_config.Location = new System.Drawing.Point(314, 9);
            rb_config.Name = "rb_config_1A";
            rb_config.Size = new System.Drawing.Size(180, 17);
            rb_config.TabIndex = 2;
            rb_config.TabStop = true;
            rb_config.MultiLanguageText = new MultiLanguageString("rb_config", resType);
            rb_config.UseVisualStyleBackColor = true;
            rb_config.Tag = "Connection[2].CONNECT_IP_v4.ActiveEstablished?Configuration##True";

            Label label_InterfaceId_para = new Label();
            label_InterfaceId_para.Location = new System.Drawing.Point(12, 40);
            label_InterfaceId_para.Name = "label_InterfaceId_para_1A";
            label_InterfaceId_para.Size = new System.Drawing.Size(75, 13);
            label_InterfaceId_para.TabIndex = 3;
            label_InterfaceId_para.Tag = "Connection[2].CONNECT_IP_v4.InterfaceId?Configuration?PlainLabel";

            TextBox tb_IID_para = new TextBox();
            tb_IID_para.Location = new System.Drawing.Point(114, 40);
            tb_IID_para.Name = "tb_IID_para_1A";
            tb_IID_para.Size = new System.Drawing.Size(178, 20);
            tb_IID_para.TabIndex = 4;
            tb_IID_para.Tag = "Connection[2].CONNECT_IP_v4.InterfaceId?Configuration";

            Label label_ID_para = new Label();
            label_ID_para.Location = new System.Drawing.Point(12, 66);
            label_ID_para.Name = "label_ID_para_1A";
            label_ID_para.Size = new System.Drawing.Size(95, 16);
            label_ID_para.TabIndex = 7;
            label_ID_para.Tag = "Connection[2].CONNECT_IP_v4.ID?Configuration?PlainLabel";

            TextBox tb_ID_param = new TextBox();
            tb_ID_param.Location = new System.Drawing.Point(114, 66);
            tb_ID_param.Name = "tb_ID_param_1A";
            tb_ID_param.Size = new System.Drawing.Size(178, 20);
            tb_ID_param.TabIndex = 8;
            tb_ID_param.Tag = "Connection[2].CONNECT_IP_v4.ID?Configuration";

            Label label_ip = new Label();
            label_ip.Location = new System.Drawing.Point(12, 128);
            label_ip.Name = "label_ip_1A";
            label_ip.Size = new System.Drawing.Size(75, 13);
            label_ip.TabIndex = 11;
            label_ip.Tag = "Connection[2].CONNECT_IP_v4.RemoteAddress.ADDR[1]?Configuration?PlainLabel";

            TextBox tb_ip_1 = new TextBox();
            tb_ip_1.Location = new System.Drawing.Point(114, 128);
            tb_ip_1.Name = "tb_ip_1_1A";
            tb_ip_1.Size = new System.Drawing.Size(40, 20);
            tb_ip_1.TabIndex = 12;
            tb_ip_1.MaxLength = 3;
            // Octet box tags use the _1A suffix, for example short_ip_1_1A, so they stay distinct
            // from the 0B panel's short_ip_1_0B names.
            tb_ip_1.Tag = "short_ip_1_1A?Configuration";

            TextBox tb_ip_2 = new TextBox();
            tb_ip_2.Location = new System.Drawing.Point(160, 128);
            tb_ip_2.Name = "tb_ip_2_1A";
            tb_ip_2.Size = new System.Drawing.Size(40, 20);
            tb_ip_2.TabIndex = 13;
            tb_ip_2.MaxLength = 3;
            tb_ip_2.Tag = "short_ip_2_1A?Configuration";

            TextBox tb_ip_3 = new TextBox();
            tb_ip_3.Location = new System.Drawing.Point(206, 128);
            tb_ip_3.Name = "tb_ip_3_1A";
            tb_ip_3.Size = new System.Drawing.Size(40, 20);
            tb_ip_3.TabIndex = 14;
            tb_ip_3.MaxLength = 3;
            tb_ip_3.Tag = "short_ip_3_1A?Configuration";

            TextBox tb_ip_4 = new TextBox();
            tb_ip_4.Location = new System.Drawing.Point(252, 128);
            tb_ip_4.Name = "tb_ip_4_1A";
            tb_ip_4.Size = new System.Drawing.Size(40, 20);
            tb_ip_4.TabIndex = 15;
            tb_ip_4.MaxLength = 3;
            tb_ip_4.Tag = "short_ip_4_1A?Configuration";
            
            Label label_rem_port = new Label();
            label_rem_port.Location = new System.Drawing.Point(12, 154);
            label_rem_port.Name = "label_rem_port_1A";
            label_rem_port.Size = new System.Drawing.Size(80, 13);
            label_rem_port.TabIndex = 16;
            label_rem_port.Tag = "Connection[2].CONNECT_IP_v4.RemotePort?Configuration?PlainLabel";

            TextBox tb_rem_port = new TextBox();
            tb_rem_port.Location = new System.Drawing.Point(114, 154);
            tb_rem_port.Name = "tb_rem_port_1A";
            tb_rem_port.Size = new System.Drawing.Size(178, 20);
            tb_rem_port.TabIndex = 17;
            tb_rem_port.Tag = "Connection[2].CONNECT_IP_v4.RemotePort?Configuration";

            Label label_loc_port = new Label();
            label_loc_port.Location = new System.Drawing.Point(12, 92);
            label_loc_port.Name = "label_loc_port_1A";
            label_loc_port.Size = new System.Drawing.Size(75, 13);
            label_loc_port.TabIndex = 18;
            label_loc_port.Tag = "Connection[2].CONNECT_IP_v4.LocalPort?Configuration?PlainLabel";

            TextBox tb_loc_port = new TextBox();
            tb_loc_port.Location = new System.Drawing.Point(114, 92);
            tb_loc_port.Name = "tb_loc_port_1A";
            tb_loc_port.Size = new System.Drawing.Size(178, 20);
            tb_loc_port.TabIndex = 19;
            tb_loc_port.Tag = "Connection[2].CONNECT_IP_v4.LocalPort?Configuration";

       
            //Connection - configured
            Label label_InterfaceId_config = new Label();
            label_InterfaceId_config.Location = new System.Drawing.Point(312, 40);
            label_InterfaceId_config.Name = "label_InterfaceId_config_1A";
            label_InterfaceId_config.Size = new System.Drawing.Size(75, 13);
            label_InterfaceId_config.TabIndex = 5;
            // The configured fields of this panel name CONNECT_Configured of Connection[2], again
            // limited to the InterfaceId and ID rows.
            label_InterfaceId_config.Tag = "Connection[2].CONNECT_Configured.InterfaceId?Configuration?PlainLabel";

            TextBox tb_IID_config = new TextBox();
            tb_IID_config.Location = new System.Drawing.Point(414, 40);
            tb_IID_config.Name = "tb_IID_config_1A";
            tb_IID_config.Size = new System.Drawing.Size(178, 20);
            tb_IID_config.TabIndex = 6;
            tb_IID_config.Tag = "Connection[2].CONNECT_Configured.InterfaceId?Configuration";

            Label label_ID_config = new Label();
            label_ID_config.Location = new System.Drawing.Point(312, 66);
            label_ID_config.Name = "label_ID_config_1A";
            label_ID_config.Size = new System.Drawing.Size(95, 16);
            label_ID_config.TabIndex = 9;
            label_ID_config.Tag = "Connection[2].CONNECT_Configured.ID?Configuration?PlainLabel";

            TextBox tb_ID_config = new TextBox();
            tb_ID_config.Location = new System.Drawing.Point(414, 66);
            tb_ID_config.Name = "tb_ID_config_1A";
            tb_ID_config.Size = new System.Drawing.Size(178, 20);
            tb_ID_config.TabIndex = 10;
            tb_ID_config.Tag = "Connection[2].CONNECT_Configured.ID?Configuration";

            this.Controls.Add(tb_ID_config);
            this.Controls.Add(tb_IID_config);
            this.Controls.Add(label_ID_config);
            this.Controls.Add(label_InterfaceId_config);

            //Port/IP
            this.Controls.Add(tb_ip_4);
            this.Controls.Add(tb_ip_3);
            this.Controls.Add(tb_ip_2);
            this.Controls.Add(tb_loc_port);
            this.Controls.Add(tb_rem_port);
            this.Controls.Add(tb_ip_1);

            this.Controls.Add(tb_ID_param);
            this.Controls.Add(tb_IID_para);
            this.Controls.Add(label_loc_port);
            this.Controls.Add(label_rem_port);
            this.Controls.Add(label_ip);
            this.Controls.Add(label_ID_para);
            this.Controls.Add(label_InterfaceId_para);
            this.Controls.Add(rb_config);
            this.Controls.Add(rb_para);

            // As in the 0B constructor, layout resumes without an immediate pass because all
            // nineteen children were placed at fixed coordinates.
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Same disposal rule as the 0B panel: the container only on an explicit Dispose,
            // base.Dispose in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

    }
    #endregion

    #region Connection_1B
    /// <summary>
    /// View class for the 1B entry, hosting Connection_1B_Control through TfpAbstractViewDlc and,
    /// like Connection_1A, overriding only ViewPrintAllowed.
    /// </summary>
    class Connection_1B : TfpAbstractViewDlc<Connection_1B_Control>
    {

        /// <summary>
        /// Indicates if printing is allowed for the Dlc
        /// </summary>
        /// <returns></returns>
        public override bool ViewPrintAllowed()
        {
            // Returns true without any check, the same as Connection_1A.
            return true;
        }
    }
    #endregion

}
