/*
 * Builds a fixed-layout panel of two radio buttons, seven labels and ten text boxes for one
 * connection entry, and gives each control a tag string that names the data field it stands for.
 * The constructor creates every control, sets its position, size, tab index and tag, then adds all
 * nineteen to this control between SuspendLayout and ResumeLayout. The left column (x 12 and 114)
 * holds CONNECT_IP_v4 fields of Connection[3]. The right column (x 312 and 414) holds
 * CONNECT_Configured fields. The two radio buttons at the top carry the True and False values of
 * ActiveEstablished. No event handlers are wired and nothing here reads the tags back.
 */
namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
    using System;
    using Siemens.Automation.Basics;
    using Siemens.Automation.UI.Controls;
    using System.Drawing;
    
    /// <summary>
    /// No fields keep the child controls; each lives only in a constructor local, so later code can
    /// reach it only through Controls, by its Name or by its Tag.
    /// </summary>
    internal class Connection_0B_Control : UserControl
    {
        /// <summary>
        /// Only Dispose reads this container, and the constructor never assigns it, so the null
        /// check in Dispose decides whether it is released.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        public Connection_0B_Control()
        {
            // Layout stays suspended until all nineteen children are added, so the panel does not
            // lay out again after each Add.
            this.SuspendLayout();
            // With no auto-scaling the pixel coordinates below stay exactly as written whatever
            // the font or DPI, so the four address boxes keep their 46-pixel pitch.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = false;
            this.Name = "Connection_0B_Control"; //$NON-NLS-1$
            // The widest row ends at 414 + 178 = 592, so the 900-pixel width leaves empty space to
            // the right of the second column.
            this.Size = new System.Drawing.Size(900, 350);
            // resType is the owner type for the resource keys of the two radio buttons; the labels
            // get no text in this constructor.
            Type resType = typeof(Resource);
            
            RadioButton rb_para = new RadioButton();
            rb_para.Location = new System.Drawing.Point(12, 9);
            rb_para.Name = "rb_para_0B"; //$NON-NLS-1$
            rb_para.Size = new System.Drawing.Size(180, 17);
            rb_para.TabIndex = 1;
            rb_para.TabStop = true;
            // The key carries no connection number, so only the Tag ties this button to
            // Connection[3].
            rb_para.MultiLanguageText = new MultiLanguageString("rb_para", resType); //$NON-NLS-1$
            rb_para.UseVisualStyleBackColor = true;
            // Tag layout: data path, then "?Configuration", then "##" and the value the button
            // stands for; rb_config carries "##False" for the same path, so the pair covers both
            // values of one field.
            rb_para.Tag = "Connection[3].CONNECT_IP_v4.ActiveEstablished?Configuration##True"; //$NON-NLS-1$
            
            RadioButton rb_config = new RadioButton();
            rb_config.Location = new System.Drawing.Point(314, 9);
            rb_config.Name = "rb_config_0B"; //$NON-NLS-1$
            rb_config.Size = new System.Drawing.Size(180, 17);
            rb_config.TabIndex = 2;
            rb_config.TabStop = true;
            rb_config.MultiLanguageText = new MultiLanguageString("rb_config", resType); //$NON-NLS-1$
            rb_config.UseVisualStyleBackColor = true;
            rb_config.Tag = "Connection[3].CONNECT_IP_v4.ActiveEstablished?Configuration##False"; //$NON-NLS-1$
            
            Label label_InterfaceId_para = new Siemens.Automation.UI.Controls.Label();
            label_InterfaceId_para.Location = new System.Drawing.Point(12, 40);
            label_InterfaceId_para.Name = "label_InterfaceId_para_0B"; //$NON-NLS-1$
            label_InterfaceId_para.Size = new System.Drawing.Size(75, 13);
            label_InterfaceId_para.TabIndex = 3;
            // A label's tag repeats the path of the text box on its row and appends "?PlainLabel",
            // so label and box can be paired by path; here both sit at y 40.
            label_InterfaceId_para.Tag = "Connection[3].CONNECT_IP_v4.InterfaceId?Configuration?PlainLabel"; //$NON-NLS-1$
            
            TextBox tb_IID_para = new TextBox();
            tb_IID_para.Location = new System.Drawing.Point(114, 40);
            tb_IID_para.Name = "tb_IID_para_0B"; //$NON-NLS-1$
            tb_IID_para.Size = new System.Drawing.Size(178, 20);
            tb_IID_para.TabIndex = 4;
            tb_IID_para.Tag = "Connection[3].CONNECT_IP_v4.InterfaceId?Configuration"; //$NON-NLS-1$
            
            Label label_ID_para = new Label();
            label_ID_para.Location = new System.Drawing.Point(12, 66);
            label_ID_para.Name = "label_ID_para_0B"; //$NON-NLS-1$
            label_ID_para.Size = new System.Drawing.Size(95, 16);
            label_ID_para.TabIndex = 7;
            label_ID_para.Tag = "Connection[3].CONNECT_IP_v4.ID?Configuration?PlainLabel"; //$NON-NLS-1$
            
            TextBox tb_ID_param = new TextBox();
            tb_ID_param.Location = new System.Drawing.Point(114, 66);
            tb_ID_param.Name = "tb_ID_param_0B"; //$NON-NLS-1$
            tb_ID_param.Size = new System.Drawing.Size(178, 20);
            tb_ID_param.TabIndex = 8;
            tb_ID_param.Tag = "Connection[3].CONNECT_IP_v4.ID?Configuration"; //$NON-NLS-1$
            
            Label label_ip = new Siemens.Automation.UI.Controls.Label();
            label_ip.Location = new System.Drawing.Point(12, 128);
            label_ip.Name = "label_ip_0B"; //$NON-NLS-1$
            label_ip.Size = new System.Drawing.Size(75, 13);
            label_ip.TabIndex = 11;
            // This label points at RemoteAddress.ADDR[1], but the four boxes to its right use
            // short_ip tags that hold no Connection path, so only the label names the
            // remote-address field.
            label_ip.Tag = "Connection[3].CONNECT_IP_v4.RemoteAddress.ADDR[1]?Configuration?PlainLabel"; //$NON-NLS-1$
            
            TextBox tb_ip_1 = new TextBox();
            tb_ip_1.Location = new System.Drawing.Point(114, 128);
            tb_ip_1.Name = "tb_ip_1_0B"; //$NON-NLS-1$
            tb_ip_1.Size = new System.Drawing.Size(40, 20);
            tb_ip_1.TabIndex = 12;
            // MaxLength 3 caps the typed characters, which is enough for one octet such as "192";
            // it does not limit input to digits or to 0..255.
            tb_ip_1.MaxLength = 3;
            // The four address tags differ only in the digit after short_ip_, and they end in the
            // same _0B suffix as the control Names.
            tb_ip_1.Tag = "short_ip_1_0B?Configuration"; //$NON-NLS-1$
            
            TextBox tb_ip_2 = new TextBox();
            // The boxes start at x 114, 160, 206 and 252, each 40 wide with a 6-pixel gap, so the
            // last one ends at 292, level with the 178-wide boxes (114 + 178).
            tb_ip_2.Location = new System.Drawing.Point(160, 128);
            tb_ip_2.Name = "tb_ip_2_0B"; //$NON-NLS-1$
            tb_ip_2.Size = new System.Drawing.Size(40, 20);
            tb_ip_2.TabIndex = 13;
            tb_ip_2.MaxLength = 3;
            tb_ip_2.Tag = "short_ip_2_0B?Configuration"; //$NON-NLS-1$
            
            TextBox tb_ip_3 = new TextBox();
            tb_ip_3.Location = new System.Drawing.Point(206, 128);
            tb_ip_3.Name = "tb_ip_3_0B"; //$NON-NLS-1$
            tb_ip_3.Size = new System.Drawing.Size(40, 20);
            tb_ip_3.TabIndex = 14;
            tb_ip_3.MaxLength = 3;
            tb_ip_3.Tag = "short_ip_3_0B?Configuration"; //$NON-NLS-1$
            
            TextBox tb_ip_4 = new TextBox();
            tb_ip_4.Location = new System.Drawing.Point(252, 128);
            tb_ip_4.Name = "tb_ip_4_0B"; //$NON-NLS-1$
            tb_ip_4.Size = new System.Drawing.Size(40, 20);
            tb_ip_4.TabIndex = 15;
            tb_ip_4.MaxLength = 3;
            tb_ip_4.Tag = "short_ip_4_0B?Configuration"; //$NON-NLS-1$
            
            Label label_rem_port = new Label();
            label_rem_port.Location = new System.Drawing.Point(12, 154);
            label_rem_port.Name = "label_rem_port_0B"; //$NON-NLS-1$
            label_rem_port.Size = new System.Drawing.Size(80, 13);
            label_rem_port.TabIndex = 16;
            label_rem_port.Tag = "Connection[3].CONNECT_IP_v4.RemotePort?Configuration?PlainLabel"; //$NON-NLS-1$
            
            TextBox tb_rem_port = new TextBox();
            tb_rem_port.Location = new System.Drawing.Point(114, 154);
            tb_rem_port.Name = "tb_rem_port_0B"; //$NON-NLS-1$
            tb_rem_port.Size = new System.Drawing.Size(178, 20);
            tb_rem_port.TabIndex = 17;
            tb_rem_port.Tag = "Connection[3].CONNECT_IP_v4.RemotePort?Configuration"; //$NON-NLS-1$
            
            Label label_loc_port = new Label();
            label_loc_port.Location = new System.Drawing.Point(12, 92);
            label_loc_port.Name = "label_loc_port_0B"; //$NON-NLS-1$
            label_loc_port.Size = new System.Drawing.Size(75, 13);
            // Tab indexes 11-15 cover the address row at y 128 and 16-17 the remote port at y 154,
            // so focus reaches this local-port row at y 92 last, with 18-19.
            label_loc_port.TabIndex = 18;
            label_loc_port.Tag = "Connection[3].CONNECT_IP_v4.LocalPort?Configuration?PlainLabel"; //$NON-NLS-1$
            
            TextBox tb_loc_port = new TextBox();
            tb_loc_port.Location = new System.Drawing.Point(114, 92);
            tb_loc_port.Name = "tb_loc_port_0B"; //$NON-NLS-1$
            tb_loc_port.Size = new System.Drawing.Size(178, 20);
            tb_loc_port.TabIndex = 19;
            tb_loc_port.Tag = "Connection[3].CONNECT_IP_v4.LocalPort?Configuration"; //$NON-NLS-1$
            
            Label label_InterfaceId_config = new Label();
            // The second column starts 300 pixels to the right of the first and binds to
            // CONNECT_Configured instead of CONNECT_IP_v4.
            label_InterfaceId_config.Location = new System.Drawing.Point(312, 40);
            label_InterfaceId_config.Name = "label_InterfaceId_config_0B"; //$NON-NLS-1$
            label_InterfaceId_config.Size = new System.Drawing.Size(75, 13);
            // Tab indexes 5-6 fall between the left row's 3-4 and the next row's 7-8, so Tab
            // crosses each row from left to right before moving down.
            label_InterfaceId_config.TabIndex = 5;
            label_InterfaceId_config.Tag = "Connection[3].CONNECT_Configured.InterfaceId?Configuration?PlainLabel"; //$NON-NLS-1$
            
            TextBox tb_IID_config = new TextBox();
            tb_IID_config.Location = new System.Drawing.Point(414, 40);
            tb_IID_config.Name = "tb_IID_config_0B"; //$NON-NLS-1$
            tb_IID_config.Size = new System.Drawing.Size(178, 20);
            tb_IID_config.TabIndex = 6;
            tb_IID_config.Tag = "Connection[3].CONNECT_Configured.InterfaceId?Configuration"; //$NON-NLS-1$
            
            Label label_ID_config = new Label();
            label_ID_config.Location = new System.Drawing.Point(312, 66);
            label_ID_config.Name = "label_ID_config_0B"; //$NON-NLS-1$
            label_ID_config.Size = new System.Drawing.Size(95, 16);
            label_ID_config.TabIndex = 9;
            label_ID_config.Tag = "Connection[3].CONNECT_Configured.ID?Configuration?PlainLabel"; //$NON-NLS-1$
            
            TextBox tb_ID_config = new TextBox();
            tb_ID_config.Location = new System.Drawing.Point(414, 66);
            tb_ID_config.Name = "tb_ID_config_0B"; //$NON-NLS-1$
            tb_ID_config.Size = new System.Drawing.Size(178, 20);
            tb_ID_config.TabIndex = 10;
            tb_ID_config.Tag = "Connection[3].CONNECT_Configured.ID?Configuration"; //$NON-NLS-1$

            // The Add order does not follow the tab order. TabIndex alone sets the focus order,
            // and the Add order only sets the z-order, which has no visible effect because no two
            // controls overlap.
            this.Controls.Add(tb_ID_config);
            this.Controls.Add(tb_IID_config);
            this.Controls.Add(label_ID_config);
            this.Controls.Add(label_InterfaceId_config);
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

            // Passing false re-enables layout without forcing an immediate pass; every child has
            // an absolute Location, so no pending layout has to run.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Releases components only on an explicit Dispose (disposing true) and when it is
        /// non-null. base.Dispose runs on both paths and disposes the child controls held in
        /// Controls.
        /// </summary>
        protected override void Dispose( bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
