/*
 * Builds a fixed 600 by 180 panel of input controls for entry 4 of the Connection array, with
 * every control Name ending in _1B. No event handlers are attached. Instead, each control's Tag
 * holds a member path followed by ?Configuration, and label Tags add ?PlainLabel. The left column
 * binds CONNECT_IP_v4 members and the right column binds CONNECT_Configured members. Two radio
 * buttons share the ActiveEstablished path and differ only in the value after ##. Every child is a
 * constructor local, so once the constructor ends it can only be reached through Controls or by
 * its Name.
 */
using Siemens.Automation.UI.Controls;
using System;
using System.Windows.Forms;
using System.Drawing;
namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
	/// <summary>
	/// Class Connection_1B_Control
	/// 
	/// </summary>
	internal class Connection_1B_Control : Siemens.Automation.UI.Controls.UserControl
	{
		/// <summary>
		/// This is the generated constructor code for the class.
		/// Please do not change
		/// </summary>
		public Connection_1B_Control()
			: base()
		{
			// Layout stays paused while all nineteen children are created and added, so the panel
			// does not re-lay itself out after each Add.
			this.SuspendLayout();
			// With auto-scaling off, the hard-coded pixel Locations and Sizes below stay as
			// written whatever the font or DPI. This keeps the left column at x 12/114 and the
			// right column at x 312/414 aligned.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = false;
			this.Name = "Connection_1B_Control";
			this.Size = new System.Drawing.Size(600, 180);
			System.Type resources = typeof(Siemens.Welrator.Lang.Modbus.MB_RED_SERVER.Resource);
			// 
			// rb_para
			// 
			Siemens.Automation.UI.Controls.RadioButton rb_para = new Siemens.Automation.UI.Controls.RadioButton();
			rb_para.Location = new System.Drawing.Point(12, 9);
			rb_para.Name = "rb_para_1B";
			rb_para.Size = new System.Drawing.Size(180, 17);
			rb_para.TabIndex = 1;
			rb_para.TabStop = true;
			rb_para.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("rb_para", resources);
			rb_para.UseVisualStyleBackColor = true;
			// Both radio buttons sit in the same parent, so WinForms lets only one be checked at a
			// time. Their Tags name the same ActiveEstablished path and differ only in the value
			// after ##: False here and True on rb_config.
			rb_para.Tag = "Connection[4].CONNECT_IP_v4.ActiveEstablished?Configuration##False";
			// 
			// rb_config
			// 
			Siemens.Automation.UI.Controls.RadioButton rb_config = new Siemens.Automation.UI.Controls.RadioButton();
			rb_config.Location = new System.Drawing.Point(314, 9);
			rb_config.Name = "rb_config_1B";
			rb_config.Size = new System.Drawing.Size(180, 17);
			rb_config.TabIndex = 2;
			rb_config.TabStop = true;
			rb_config.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("rb_config", resources);
			rb_config.UseVisualStyleBackColor = true;
			rb_config.Tag = "Connection[4].CONNECT_IP_v4.ActiveEstablished?Configuration##True";
			// 
			// label_InterfaceId_para
			// 
			Siemens.Automation.UI.Controls.Label label_InterfaceId_para = new Siemens.Automation.UI.Controls.Label();
			label_InterfaceId_para.Location = new System.Drawing.Point(12, 40);
			label_InterfaceId_para.Name = "label_InterfaceId_para_1B";
			label_InterfaceId_para.Size = new System.Drawing.Size(75, 13);
			label_InterfaceId_para.TabIndex = 3;
			// Each label Tag repeats the path of the text box beside it and adds ?PlainLabel. No
			// Text is set on the labels in this constructor.
			label_InterfaceId_para.Tag = "Connection[4].CONNECT_IP_v4.InterfaceId?Configuration?PlainLabel";
			// 
			// tb_IID_para
			// 
			Siemens.Automation.UI.Controls.TextBox tb_IID_para = new Siemens.Automation.UI.Controls.TextBox();
			tb_IID_para.Location = new System.Drawing.Point(114, 40);
			tb_IID_para.Name = "tb_IID_para_1B";
			tb_IID_para.Size = new System.Drawing.Size(178, 20);
			tb_IID_para.TabIndex = 4;
			tb_IID_para.Tag = "Connection[4].CONNECT_IP_v4.InterfaceId?Configuration";
			// 
			// label_ID_para
			// 
			Siemens.Automation.UI.Controls.Label label_ID_para = new Siemens.Automation.UI.Controls.Label();
			label_ID_para.Location = new System.Drawing.Point(12, 66);
			label_ID_para.Name = "label_ID_para_1B";
			label_ID_para.Size = new System.Drawing.Size(95, 16);
			label_ID_para.TabIndex = 7;
			label_ID_para.Tag = "Connection[4].CONNECT_IP_v4.ID?Configuration?PlainLabel";
			// 
			// tb_ID_param
			// 
			Siemens.Automation.UI.Controls.TextBox tb_ID_param = new Siemens.Automation.UI.Controls.TextBox();
			tb_ID_param.Location = new System.Drawing.Point(114, 66);
			tb_ID_param.Name = "tb_ID_param_1B";
			tb_ID_param.Size = new System.Drawing.Size(178, 20);
			tb_ID_param.TabIndex = 8;
			tb_ID_param.Tag = "Connection[4].CONNECT_IP_v4.ID?Configuration";
			// 
			// label_ip
			// 
			Siemens.Automation.UI.Controls.Label label_ip = new Siemens.Automation.UI.Controls.Label();
			label_ip.Location = new System.Drawing.Point(12, 128);
			label_ip.Name = "label_ip_1B";
			label_ip.Size = new System.Drawing.Size(75, 13);
			label_ip.TabIndex = 11;
			// This single label stands before all four octet boxes, but its Tag points only at
			// ADDR[1].
			label_ip.Tag = "Connection[4].CONNECT_IP_v4.RemoteAddress.ADDR[1]?Configuration?PlainLabel";
			// 
			// tb_ip_1
			// 
			Siemens.Automation.UI.Controls.TextBox tb_ip_1 = new Siemens.Automation.UI.Controls.TextBox();
			tb_ip_1.Location = new System.Drawing.Point(114, 128);
			tb_ip_1.Name = "tb_ip_1_1B";
			tb_ip_1.Size = new System.Drawing.Size(40, 20);
			tb_ip_1.TabIndex = 12;
			// MaxLength 3 caps each octet box at three characters, enough for 0 to 255. It does
			// not limit the numeric value or restrict input to digits, and no range check is made
			// here.
			tb_ip_1.MaxLength = 3;
			// Unlike every other input, the four octet Tags are not Connection[4] paths. They are
			// the plain names short_ip_1_1B to short_ip_4_1B, each followed by ?Configuration.
			tb_ip_1.Tag = "short_ip_1_1B?Configuration";
			// 
			// tb_ip_2
			// 
			Siemens.Automation.UI.Controls.TextBox tb_ip_2 = new Siemens.Automation.UI.Controls.TextBox();
			tb_ip_2.Location = new System.Drawing.Point(160, 128);
			tb_ip_2.Name = "tb_ip_2_1B";
			tb_ip_2.Size = new System.Drawing.Size(40, 20);
			tb_ip_2.TabIndex = 13;
			tb_ip_2.MaxLength = 3;
			tb_ip_2.Tag = "short_ip_2_1B?Configuration";
			// 
			// tb_ip_3
			// 
			Siemens.Automation.UI.Controls.TextBox tb_ip_3 = new Siemens.Automation.UI.Controls.TextBox();
			tb_ip_3.Location = new System.Drawing.Point(206, 128);
			tb_ip_3.Name = "tb_ip_3_1B";
			tb_ip_3.Size = new System.Drawing.Size(40, 20);
			tb_ip_3.TabIndex = 14;
			tb_ip_3.MaxLength = 3;
			tb_ip_3.Tag = "short_ip_3_1B?Configuration";
			// 
			// tb_ip_4
			// 
			Siemens.Automation.UI.Controls.TextBox tb_ip_4 = new Siemens.Automation.UI.Controls.TextBox();
			tb_ip_4.Location = new System.Drawing.Point(252, 128);
			tb_ip_4.Name = "tb_ip_4_1B";
			tb_ip_4.Size = new System.Drawing.Size(40, 20);
			tb_ip_4.TabIndex = 15;
			tb_ip_4.MaxLength = 3;
			tb_ip_4.Tag = "short_ip_4_1B?Configuration";
			// 
			// label_rem_port
			// 
			Siemens.Automation.UI.Controls.Label label_rem_port = new Siemens.Automation.UI.Controls.Label();
			label_rem_port.Location = new System.Drawing.Point(12, 154);
			label_rem_port.Name = "label_rem_port_1B";
			label_rem_port.Size = new System.Drawing.Size(80, 13);
			label_rem_port.TabIndex = 16;
			label_rem_port.Tag = "Connection[4].CONNECT_IP_v4.RemotePort?Configuration?PlainLabel";
			// 
			// tb_rem_port
			// 
			Siemens.Automation.UI.Controls.TextBox tb_rem_port = new Siemens.Automation.UI.Controls.TextBox();
			tb_rem_port.Location = new System.Drawing.Point(114, 154);
			tb_rem_port.Name = "tb_rem_port_1B";
			tb_rem_port.Size = new System.Drawing.Size(178, 20);
			tb_rem_port.TabIndex = 17;
			tb_rem_port.Tag = "Connection[4].CONNECT_IP_v4.RemotePort?Configuration";
			// 
			// label_loc_port
			// 
			Siemens.Automation.UI.Controls.Label label_loc_port = new Siemens.Automation.UI.Controls.Label();
			// The local-port row sits at y 92, between the ID row and the IP row, yet it has
			// TabIndex 18 and 19. Since that is after the remote port's 16 and 17, Tab reaches
			// this box last.
			label_loc_port.Location = new System.Drawing.Point(12, 92);
			label_loc_port.Name = "label_loc_port_1B";
			label_loc_port.Size = new System.Drawing.Size(75, 13);
			label_loc_port.TabIndex = 18;
			label_loc_port.Tag = "Connection[4].CONNECT_IP_v4.LocalPort?Configuration?PlainLabel";
			// 
			// tb_loc_port
			// 
			Siemens.Automation.UI.Controls.TextBox tb_loc_port = new Siemens.Automation.UI.Controls.TextBox();
			tb_loc_port.Location = new System.Drawing.Point(114, 92);
			tb_loc_port.Name = "tb_loc_port_1B";
			tb_loc_port.Size = new System.Drawing.Size(178, 20);
			tb_loc_port.TabIndex = 19;
			tb_loc_port.Tag = "Connection[4].CONNECT_IP_v4.LocalPort?Configuration";
			// 
			// label_InterfaceId_config
			// 
			Siemens.Automation.UI.Controls.Label label_InterfaceId_config = new Siemens.Automation.UI.Controls.Label();
			// The right column mirrors the first two left rows shifted 300 pixels in x (12 to 312,
			// 114 to 414) and binds CONNECT_Configured instead of CONNECT_IP_v4. It has no port or
			// address rows.
			label_InterfaceId_config.Location = new System.Drawing.Point(312, 40);
			label_InterfaceId_config.Name = "label_InterfaceId_config_1B";
			label_InterfaceId_config.Size = new System.Drawing.Size(75, 13);
			label_InterfaceId_config.TabIndex = 5;
			label_InterfaceId_config.Tag = "Connection[4].CONNECT_Configured.InterfaceId?Configuration?PlainLabel";
			// 
			// tb_IID_config
			// 
			Siemens.Automation.UI.Controls.TextBox tb_IID_config = new Siemens.Automation.UI.Controls.TextBox();
			tb_IID_config.Location = new System.Drawing.Point(414, 40);
			tb_IID_config.Name = "tb_IID_config_1B";
			tb_IID_config.Size = new System.Drawing.Size(178, 20);
			tb_IID_config.TabIndex = 6;
			tb_IID_config.Tag = "Connection[4].CONNECT_Configured.InterfaceId?Configuration";
			// 
			// label_ID_config
			// 
			Siemens.Automation.UI.Controls.Label label_ID_config = new Siemens.Automation.UI.Controls.Label();
			label_ID_config.Location = new System.Drawing.Point(312, 66);
			label_ID_config.Name = "label_ID_config_1B";
			label_ID_config.Size = new System.Drawing.Size(95, 16);
			label_ID_config.TabIndex = 9;
			label_ID_config.Tag = "Connection[4].CONNECT_Configured.ID?Configuration?PlainLabel";
			// 
			// tb_ID_config
			// 
			Siemens.Automation.UI.Controls.TextBox tb_ID_config = new Siemens.Automation.UI.Controls.TextBox();
			tb_ID_config.Location = new System.Drawing.Point(414, 66);
			tb_ID_config.Name = "tb_ID_config_1B";
			tb_ID_config.Size = new System.Drawing.Size(178, 20);
			tb_ID_config.TabIndex = 10;
			tb_ID_config.Tag = "Connection[4].CONNECT_Configured.ID?Configuration";
			// 
			// Connection_1B_Control
			// 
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
			// Passing false resumes layout without forcing an immediate layout pass. The children
			// keep the absolute positions assigned above.
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Managed components are released only when disposing is true, that is on an explicit
		/// Dispose call rather than during finalization. base.Dispose runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Container for designer components. Dispose releases it only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
	}
}
