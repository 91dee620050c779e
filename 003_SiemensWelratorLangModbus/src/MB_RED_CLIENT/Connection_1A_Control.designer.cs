namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Globalization;
	using System.Resources;
	using Siemens.Automation.Basics;
	using Siemens.Automation.UI.Controls;
	
	internal class Connection_1A_Control : UserControl
	{
		private IContainer components;
		
		public Connection_1A_Control()
		{
			this.SuspendLayout();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = false;
			this.Name = "Connection_1A_Control";
			this.Size = new Size(900, 350);
			var component = typeof(global::Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT.Resource);
			var radioButton = new RadioButton();
			radioButton.Location = new Point(12, 9);
			radioButton.Name = "rb_para_1A";
			radioButton.Size = new Size(180, 17);
			radioButton.TabIndex = 1;
			radioButton.TabStop = true;
			radioButton.MultiLanguageText = new MultiLanguageString("rb_para", component);
			radioButton.UseVisualStyleBackColor = true;
			radioButton.Tag = "Connection[2].CONNECT_IP_v4.ActiveEstablished?Configuration##True";
			var radioButton2 = new RadioButton();
			radioButton2.Location = new Point(314, 9);
			radioButton2.Name = "rb_config_1A";
			radioButton2.Size = new Size(180, 17);
			radioButton2.TabIndex = 2;
			radioButton2.TabStop = true;
			radioButton2.MultiLanguageText = new MultiLanguageString("rb_config", component);
			radioButton2.UseVisualStyleBackColor = true;
			radioButton2.Tag = "Connection[2].CONNECT_IP_v4.ActiveEstablished?Configuration##False";
			var label = new Label();
			label.Location = new Point(12, 40);
			label.Name = "label_InterfaceId_para_1A";
			label.Size = new Size(75, 13);
			label.TabIndex = 3;
			label.Tag = "Connection[2].CONNECT_IP_v4.InterfaceId?Configuration?PlainLabel";
			var textBox = new TextBox();
			textBox.Location = new Point(114, 40);
			textBox.Name = "tb_IID_para_1A";
			textBox.Size = new Size(178, 20);
			textBox.TabIndex = 4;
			textBox.Tag = "Connection[2].CONNECT_IP_v4.InterfaceId?Configuration";
			var label2 = new Label();
			label2.Location = new Point(12, 66);
			label2.Name = "label_ID_para_1A";
			label2.Size = new Size(95, 16);
			label2.TabIndex = 7;
			label2.Tag = "Connection[2].CONNECT_IP_v4.ID?Configuration?PlainLabel";
			var textBox2 = new TextBox();
			textBox2.Location = new Point(114, 66);
			textBox2.Name = "tb_ID_param_1A";
			textBox2.Size = new Size(178, 20);
			textBox2.TabIndex = 8;
			textBox2.Tag = "Connection[2].CONNECT_IP_v4.ID?Configuration";
			var label3 = new Label();
			label3.Location = new Point(12, 128);
			label3.Name = "label_ip_1A";
			label3.Size = new Size(75, 13);
			label3.TabIndex = 11;
			label3.Tag = "Connection[2].CONNECT_IP_v4.RemoteAddress.ADDR[1]?Configuration?PlainLabel";
			var textBox3 = new TextBox();
			textBox3.Location = new Point(114, 128);
			textBox3.Name = "tb_ip_1_1A";
			textBox3.Size = new Size(40, 20);
			textBox3.TabIndex = 12;
			textBox3.MaxLength = 3;
			textBox3.Tag = "short_ip_1_1A?Configuration";
			var textBox4 = new TextBox();
			textBox4.Location = new Point(160, 128);
			textBox4.Name = "tb_ip_2_1A";
			textBox4.Size = new Size(40, 20);
			textBox4.TabIndex = 13;
			textBox4.MaxLength = 3;
			textBox4.Tag = "short_ip_2_1A?Configuration";
			var textBox5 = new TextBox();
			textBox5.Location = new Point(206, 128);
			textBox5.Name = "tb_ip_3_1A";
			textBox5.Size = new Size(40, 20);
			textBox5.TabIndex = 14;
			textBox5.MaxLength = 3;
			textBox5.Tag = "short_ip_3_1A?Configuration";
			var textBox6 = new TextBox();
			textBox6.Location = new Point(252, 128);
			textBox6.Name = "tb_ip_4_1A";
			textBox6.Size = new Size(40, 20);
			textBox6.TabIndex = 15;
			textBox6.MaxLength = 3;
			textBox6.Tag = "short_ip_4_1A?Configuration";
			var label4 = new Label();
			label4.Location = new Point(12, 154);
			label4.Name = "label_rem_port_1A";
			label4.Size = new Size(80, 13);
			label4.TabIndex = 16;
			label4.Tag = "Connection[2].CONNECT_IP_v4.RemotePort?Configuration?PlainLabel";
			var textBox7 = new TextBox();
			textBox7.Location = new Point(114, 154);
			textBox7.Name = "tb_rem_port_1A";
			textBox7.Size = new Size(178, 20);
			textBox7.TabIndex = 17;
			textBox7.Tag = "Connection[2].CONNECT_IP_v4.RemotePort?Configuration";
			var label5 = new Label();
			label5.Location = new Point(12, 92);
			label5.Name = "label_loc_port_1A";
			label5.Size = new Size(75, 13);
			label5.TabIndex = 18;
			label5.Tag = "Connection[2].CONNECT_IP_v4.LocalPort?Configuration?PlainLabel";
			var textBox8 = new TextBox();
			textBox8.Location = new Point(114, 92);
			textBox8.Name = "tb_loc_port_1A";
			textBox8.Size = new Size(178, 20);
			textBox8.TabIndex = 19;
			textBox8.Tag = "Connection[2].CONNECT_IP_v4.LocalPort?Configuration";
			var label6 = new Label();
			label6.Location = new Point(312, 40);
			label6.Name = "label_InterfaceId_config_1A";
			label6.Size = new Size(75, 13);
			label6.TabIndex = 5;
			label6.Tag = "Connection[2].CONNECT_Configured.InterfaceId?Configuration?PlainLabel";
			var textBox9 = new TextBox();
			textBox9.Location = new Point(414, 40);
			textBox9.Name = "tb_IID_config_1A";
			textBox9.Size = new Size(178, 20);
			textBox9.TabIndex = 6;
			textBox9.Tag = "Connection[2].CONNECT_Configured.InterfaceId?Configuration";
			var label7 = new Label();
			label7.Location = new Point(312, 66);
			label7.Name = "label_ID_config_1A";
			label7.Size = new Size(95, 16);
			label7.TabIndex = 9;
			label7.Tag = "Connection[2].CONNECT_Configured.ID?Configuration?PlainLabel";
			var textBox10 = new TextBox();
			textBox10.Location = new Point(414, 66);
			textBox10.Name = "tb_ID_config_1A";
			textBox10.Size = new Size(178, 20);
			textBox10.TabIndex = 10;
			textBox10.Tag = "Connection[2].CONNECT_Configured.ID?Configuration";
			this.Controls.Add(textBox10);
			this.Controls.Add(textBox9);
			this.Controls.Add(label7);
			this.Controls.Add(label6);
			this.Controls.Add(textBox6);
			this.Controls.Add(textBox5);
			this.Controls.Add(textBox4);
			this.Controls.Add(textBox8);
			this.Controls.Add(textBox7);
			this.Controls.Add(textBox3);
			this.Controls.Add(textBox2);
			this.Controls.Add(textBox);
			this.Controls.Add(label5);
			this.Controls.Add(label4);
			this.Controls.Add(label3);
			this.Controls.Add(label2);
			this.Controls.Add(label);
			this.Controls.Add(radioButton2);
			this.Controls.Add(radioButton);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resource
	{
		private static ResourceManager resourceMan;
		
		private static CultureInfo resourceCulture;
		
		internal Resource()
		{
		}
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT.Resource", typeof(Resource).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}
		
		internal static string Blocked_Proc_Timeout
		{
			get
			{
				return ResourceManager.GetString("Blocked_Proc_Timeout", resourceCulture);
			}
		}
		
		internal static string data_type
		{
			get
			{
				return ResourceManager.GetString("data_type", resourceCulture);
			}
		}
		
		internal static string db_no
		{
			get
			{
				return ResourceManager.GetString("db_no", resourceCulture);
			}
		}
		
		internal static string Header_MODBUSTCP_ToFolder
		{
			get
			{
				return ResourceManager.GetString("Header_MODBUSTCP_ToFolder", resourceCulture);
			}
		}
		
		internal static string Header_OtherCommunication_ToFolder
		{
			get
			{
				return ResourceManager.GetString("Header_OtherCommunication_ToFolder", resourceCulture);
			}
		}
		
		internal static string id_0_error
		{
			get
			{
				return ResourceManager.GetString("id_0_error", resourceCulture);
			}
		}
		
		internal static string id_1_error
		{
			get
			{
				return ResourceManager.GetString("id_1_error", resourceCulture);
			}
		}
		
		internal static string id_256_error
		{
			get
			{
				return ResourceManager.GetString("id_256_error", resourceCulture);
			}
		}
		
		internal static string id_inuse_error
		{
			get
			{
				return ResourceManager.GetString("id_inuse_error", resourceCulture);
			}
		}
		
		internal static string iid_error
		{
			get
			{
				return ResourceManager.GetString("iid_error", resourceCulture);
			}
		}
		
		internal static string ip_0_error
		{
			get
			{
				return ResourceManager.GetString("ip_0_error", resourceCulture);
			}
		}
		
		internal static string ip_1_error
		{
			get
			{
				return ResourceManager.GetString("ip_1_error", resourceCulture);
			}
		}
		
		internal static string label_conn
		{
			get
			{
				return ResourceManager.GetString("label_conn", resourceCulture);
			}
		}
		
		internal static string label_ID_config
		{
			get
			{
				return ResourceManager.GetString("label_ID_config", resourceCulture);
			}
		}
		
		internal static string label_ID_para
		{
			get
			{
				return ResourceManager.GetString("label_ID_para", resourceCulture);
			}
		}
		
		internal static string label_InterfaceId_config
		{
			get
			{
				return ResourceManager.GetString("label_InterfaceId_config", resourceCulture);
			}
		}
		
		internal static string label_InterfaceId_para
		{
			get
			{
				return ResourceManager.GetString("label_InterfaceId_para", resourceCulture);
			}
		}
		
		internal static string label_ip
		{
			get
			{
				return ResourceManager.GetString("label_ip", resourceCulture);
			}
		}
		
		internal static string label_loc_port
		{
			get
			{
				return ResourceManager.GetString("label_loc_port", resourceCulture);
			}
		}
		
		internal static string label_rem_port
		{
			get
			{
				return ResourceManager.GetString("label_rem_port", resourceCulture);
			}
		}
		
		internal static string MB_Unit_ID
		{
			get
			{
				return ResourceManager.GetString("MB_Unit_ID", resourceCulture);
			}
		}
		
		internal static string OperatingModeCoils
		{
			get
			{
				return ResourceManager.GetString("OperatingModeCoils", resourceCulture);
			}
		}
		
		internal static string OperatingModeHoldingRegister
		{
			get
			{
				return ResourceManager.GetString("OperatingModeHoldingRegister", resourceCulture);
			}
		}
		
		internal static string OperatingModeInputRegister
		{
			get
			{
				return ResourceManager.GetString("OperatingModeInputRegister", resourceCulture);
			}
		}
		
		internal static string OperatingModeInputs
		{
			get
			{
				return ResourceManager.GetString("OperatingModeInputs", resourceCulture);
			}
		}
		
		internal static string OperatingModeUnused
		{
			get
			{
				return ResourceManager.GetString("OperatingModeUnused", resourceCulture);
			}
		}
		
		internal static string port_0_error
		{
			get
			{
				return ResourceManager.GetString("port_0_error", resourceCulture);
			}
		}
		
		internal static string port_1_error
		{
			get
			{
				return ResourceManager.GetString("port_1_error", resourceCulture);
			}
		}
		
		internal static string rb_config
		{
			get
			{
				return ResourceManager.GetString("rb_config", resourceCulture);
			}
		}
		
		internal static string rb_para
		{
			get
			{
				return ResourceManager.GetString("rb_para", resourceCulture);
			}
		}
		
		internal static string recv_timeout
		{
			get
			{
				return ResourceManager.GetString("recv_timeout", resourceCulture);
			}
		}
		
		internal static string retries
		{
			get
			{
				return ResourceManager.GetString("retries", resourceCulture);
			}
		}
		
		internal static string start_end
		{
			get
			{
				return ResourceManager.GetString("start_end", resourceCulture);
			}
		}
		
		internal static string TTC_blocked_proc
		{
			get
			{
				return ResourceManager.GetString("TTC_blocked_proc", resourceCulture);
			}
		}
		
		internal static string TTC_id
		{
			get
			{
				return ResourceManager.GetString("TTC_id", resourceCulture);
			}
		}
		
		internal static string TTC_interface_id
		{
			get
			{
				return ResourceManager.GetString("TTC_interface_id", resourceCulture);
			}
		}
		
		internal static string TTC_ip
		{
			get
			{
				return ResourceManager.GetString("TTC_ip", resourceCulture);
			}
		}
		
		internal static string TTC_loc_port
		{
			get
			{
				return ResourceManager.GetString("TTC_loc_port", resourceCulture);
			}
		}
		
		internal static string TTC_recv_timeout
		{
			get
			{
				return ResourceManager.GetString("TTC_recv_timeout", resourceCulture);
			}
		}
		
		internal static string TTC_rem_port
		{
			get
			{
				return ResourceManager.GetString("TTC_rem_port", resourceCulture);
			}
		}
		
		internal static string TTC_retries
		{
			get
			{
				return ResourceManager.GetString("TTC_retries", resourceCulture);
			}
		}
		
		internal static string TTC_Unit
		{
			get
			{
				return ResourceManager.GetString("TTC_Unit", resourceCulture);
			}
		}
		
		internal static string unit_error
		{
			get
			{
				return ResourceManager.GetString("unit_error", resourceCulture);
			}
		}
	}
}
