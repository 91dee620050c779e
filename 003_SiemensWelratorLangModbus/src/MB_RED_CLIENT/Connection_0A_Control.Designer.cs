using Siemens.Automation.Basics;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
   class Connection_0A_Control : Siemens.Automation.UI.Controls.UserControl
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      public Connection_0A_Control()
      {
         InitializeComponent();
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // Connection_0A_Control
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.Name = "Connection_0A_Control";
         this.Size = new System.Drawing.Size(900, 350);
         this.AutoScroll = false;

         Siemens.Automation.UI.Controls.RadioButton radioButton_para_0A = new Siemens.Automation.UI.Controls.RadioButton();
         radioButton_para_0A.Location = new System.Drawing.Point(12, 9);
         radioButton_para_0A.Name = "rb_para_0A";
         radioButton_para_0A.Size = new System.Drawing.Size(180, 17);
         radioButton_para_0A.TabIndex = 1;
         radioButton_para_0A.MultiLanguageText = new MultiLanguageString("rb_para", typeof(Siemens.Welrator.Lang.Modbus.Resource));
         radioButton_para_0A.UseVisualStyleBackColor = true;
         radioButton_para_0A.Tag = (@"Connection[1].CONNECT_IP_v4.ActiveEstablished?Configuration##True");
         radioButton_para_0A.TabStop = true;

         Siemens.Automation.UI.Controls.RadioButton RadioButton_config_0A = new Siemens.Automation.UI.Controls.RadioButton();
         RadioButton_config_0A.Location = new System.Drawing.Point(314, 9);
         RadioButton_config_0A.Name = "rb_config_0A";
         RadioButton_config_0A.Size = new System.Drawing.Size(180, 17);
         RadioButton_config_0A.TabIndex = 2;
         RadioButton_config_0A.MultiLanguageText = new MultiLanguageString("rb_config", typeof(Siemens.Welrator.Lang.Modbus.Resource));
         RadioButton_config_0A.UseVisualStyleBackColor = true;
         RadioButton_config_0A.Tag = (@"Connection[1].CONNECT_IP_v4.ActiveEstablished?Configuration##False");
         RadioButton_config_0A.TabStop = true;


         Siemens.Automation.UI.Controls.Label label_InterfaceId_para_0A = new Siemens.Automation.UI.Controls.Label();
         label_InterfaceId_para_0A.Location = new System.Drawing.Point(12, 40);
         label_InterfaceId_para_0A.Name = "label_InterfaceId_para_0A";
         label_InterfaceId_para_0A.Size = new System.Drawing.Size(75, 13);
         label_InterfaceId_para_0A.TabIndex = 3;
         label_InterfaceId_para_0A.Tag = (@"Connection[1].CONNECT_IP_v4.InterfaceId?Configuration?PlainLabel");

         Siemens.Automation.UI.Controls.TextBox tb_IID_para_0A = new Siemens.Automation.UI.Controls.TextBox();
         tb_IID_para_0A.Location = new System.Drawing.Point(114, 40);
         tb_IID_para_0A.Name = "tb_IID_para_0A";
         tb_IID_para_0A.Size = new System.Drawing.Size(178, 20);
         tb_IID_para_0A.TabIndex = 4;
         tb_IID_para_0A.Tag = (@"Connection[1].CONNECT_IP_v4.InterfaceId?Configuration");

         Siemens.Automation.UI.Controls.Label label_ID_para_0A = new Siemens.Automation.UI.Controls.Label();
         label_ID_para_0A.Location = new System.Drawing.Point(12, 66);
         label_ID_para_0A.Name = "label_ID_para_0A";
         label_ID_para_0A.Size = new System.Drawing.Size(95, 16);
         label_ID_para_0A.TabIndex = 7;
         label_ID_para_0A.Tag = (@"Connection[1].CONNECT_IP_v4.ID?Configuration?PlainLabel");

         Siemens.Automation.UI.Controls.TextBox tb_ID_param_0A = new Siemens.Automation.UI.Controls.TextBox();
         tb_ID_param_0A.Location = new System.Drawing.Point(114, 66);
         tb_ID_param_0A.Name = "tb_ID_param_0A";
         tb_ID_param_0A.Size = new System.Drawing.Size(178, 20);
         tb_ID_param_0A.TabIndex = 8;
         tb_ID_param_0A.Tag = (@"Connection[1].CONNECT_IP_v4.ID?Configuration");

         Siemens.Automation.UI.Controls.Label label_ip_para_0A = new Siemens.Automation.UI.Controls.Label();
         label_ip_para_0A.Location = new System.Drawing.Point(12, 128);
         label_ip_para_0A.Name = "label_ip_0A";
         label_ip_para_0A.Size = new System.Drawing.Size(75, 13);
         label_ip_para_0A.TabIndex = 11;
         label_ip_para_0A.Tag = (@"Connection[1].CONNECT_IP_v4.RemoteAddress.ADDR[1]?Configuration?PlainLabel");

         Siemens.Automation.UI.Controls.TextBox tb_ip_1_0A = new Siemens.Automation.UI.Controls.TextBox();
         tb_ip_1_0A.Location = new System.Drawing.Point(114, 128);
         tb_ip_1_0A.Name = "tb_ip_1_0A";
         tb_ip_1_0A.Size = new System.Drawing.Size(40, 20);
         tb_ip_1_0A.TabIndex = 12;
         tb_ip_1_0A.MaxLength = 3;
         tb_ip_1_0A.Tag = (@"short_ip_1_0A?Configuration");

         Siemens.Automation.UI.Controls.TextBox tb_ip_2_0A = new Siemens.Automation.UI.Controls.TextBox();
         tb_ip_2_0A.Location = new System.Drawing.Point(160, 128);
         tb_ip_2_0A.Name = "tb_ip_2_0A";
         tb_ip_2_0A.Size = new System.Drawing.Size(40, 20);
         tb_ip_2_0A.TabIndex = 13;
         tb_ip_2_0A.MaxLength = 3;
         tb_ip_2_0A.Tag = (@"short_ip_2_0A?Configuration");

         Siemens.Automation.UI.Controls.TextBox tb_ip_3_0A = new Siemens.Automation.UI.Controls.TextBox();
         tb_ip_3_0A.Location = new System.Drawing.Point(206, 128);
         tb_ip_3_0A.Name = "tb_ip_3_0A";
         tb_ip_3_0A.Size = new System.Drawing.Size(40, 20);
         tb_ip_3_0A.TabIndex = 14;
         tb_ip_3_0A.MaxLength = 3;
         tb_ip_3_0A.Tag = (@"short_ip_3_0A?Configuration");

         Siemens.Automation.UI.Controls.TextBox tb_ip_4_0A = new Siemens.Automation.UI.Controls.TextBox();
         tb_ip_4_0A.Location = new System.Drawing.Point(252, 128);
         tb_ip_4_0A.Name = "tb_ip_4_0A";
         tb_ip_4_0A.Size = new System.Drawing.Size(40, 20);
         tb_ip_4_0A.TabIndex = 15;
         tb_ip_4_0A.MaxLength = 3;
         tb_ip_4_0A.Tag = (@"short_ip_4_0A?Configuration");

         Siemens.Automation.UI.Controls.Label label_remote_port_para_0A = new Siemens.Automation.UI.Controls.Label();
         label_remote_port_para_0A.Location = new System.Drawing.Point(12, 154);
         label_remote_port_para_0A.Name = "label_rem_port_0A";
         label_remote_port_para_0A.Size = new System.Drawing.Size(80, 13);
         label_remote_port_para_0A.TabIndex = 16;
         label_remote_port_para_0A.Tag = (@"Connection[1].CONNECT_IP_v4.RemotePort?Configuration?PlainLabel");

         Siemens.Automation.UI.Controls.TextBox tb_remote_port_para_0A = new Siemens.Automation.UI.Controls.TextBox();
         tb_remote_port_para_0A.Location = new System.Drawing.Point(114, 154);
         tb_remote_port_para_0A.Name = "tb_rem_port_0A";
         tb_remote_port_para_0A.Size = new System.Drawing.Size(178, 20);
         tb_remote_port_para_0A.TabIndex = 17;
         tb_remote_port_para_0A.Tag = (@"Connection[1].CONNECT_IP_v4.RemotePort?Configuration");

         Siemens.Automation.UI.Controls.Label label_local_port_para_0A = new Siemens.Automation.UI.Controls.Label();
         label_local_port_para_0A.Location = new System.Drawing.Point(12, 92);
         label_local_port_para_0A.Name = "label_loc_port_0A";
         label_local_port_para_0A.Size = new System.Drawing.Size(75, 13);
         label_local_port_para_0A.TabIndex = 18;
         label_local_port_para_0A.Tag = (@"Connection[1].CONNECT_IP_v4.LocalPort?Configuration?PlainLabel");

         Siemens.Automation.UI.Controls.TextBox tb_local_port_para_0A = new Siemens.Automation.UI.Controls.TextBox();
         tb_local_port_para_0A.Location = new System.Drawing.Point(114, 92);
         tb_local_port_para_0A.Name = "tb_loc_port_0A";
         tb_local_port_para_0A.Size = new System.Drawing.Size(178, 20);
         tb_local_port_para_0A.TabIndex = 19;
         tb_local_port_para_0A.Tag = (@"Connection[1].CONNECT_IP_v4.LocalPort?Configuration");

         Siemens.Automation.UI.Controls.Label label_InterfaceId_config_0A = new Siemens.Automation.UI.Controls.Label();
         label_InterfaceId_config_0A.Location = new System.Drawing.Point(312, 40);
         label_InterfaceId_config_0A.Name = "label_InterfaceId_config_0A";
         label_InterfaceId_config_0A.Size = new System.Drawing.Size(75, 13);
         label_InterfaceId_config_0A.TabIndex = 5;
         label_InterfaceId_config_0A.Tag = (@"Connection[1].CONNECT_Configured.InterfaceId?Configuration?PlainLabel");

         Siemens.Automation.UI.Controls.TextBox tb_IID_config_0A = new Siemens.Automation.UI.Controls.TextBox();
         tb_IID_config_0A.Location = new System.Drawing.Point(414, 40);
         tb_IID_config_0A.Name = "tb_IID_config_0A";
         tb_IID_config_0A.Size = new System.Drawing.Size(178, 20);
         tb_IID_config_0A.TabIndex = 6;
         tb_IID_config_0A.Tag = (@"Connection[1].CONNECT_Configured.InterfaceId?Configuration");

         Siemens.Automation.UI.Controls.Label label_ID_config_0A = new Siemens.Automation.UI.Controls.Label();
         label_ID_config_0A.Location = new System.Drawing.Point(312, 66);
         label_ID_config_0A.Name = "label_ID_config_0A";
         label_ID_config_0A.Size = new System.Drawing.Size(95, 16);
         label_ID_config_0A.TabIndex = 9;
         label_ID_config_0A.Tag = (@"Connection[1].CONNECT_Configured.ID?Configuration?PlainLabel");

         Siemens.Automation.UI.Controls.TextBox tb_ID_config_0A = new Siemens.Automation.UI.Controls.TextBox();
         tb_ID_config_0A.Location = new System.Drawing.Point(414, 66);
         tb_ID_config_0A.Name = "tb_ID_config_0A";
         tb_ID_config_0A.Size = new System.Drawing.Size(178, 20);
         tb_ID_config_0A.TabIndex = 10;
         tb_ID_config_0A.Tag = (@"Connection[1].CONNECT_Configured.ID?Configuration");
         // 
         // Connection_0A_Control end

         this.Controls.Add(tb_ID_config_0A);
         this.Controls.Add(tb_IID_config_0A);
         this.Controls.Add(label_ID_config_0A);
         this.Controls.Add(label_InterfaceId_config_0A);

         this.Controls.Add(tb_ip_4_0A);
         this.Controls.Add(tb_ip_3_0A);
         this.Controls.Add(tb_ip_2_0A);
         this.Controls.Add(tb_local_port_para_0A);
         this.Controls.Add(tb_remote_port_para_0A);
         this.Controls.Add(tb_ip_1_0A);
         this.Controls.Add(tb_ID_param_0A);
         this.Controls.Add(tb_IID_para_0A);
         this.Controls.Add(label_local_port_para_0A);
         this.Controls.Add(label_remote_port_para_0A);
         this.Controls.Add(label_ip_para_0A);
         this.Controls.Add(label_ID_para_0A);
         this.Controls.Add(label_InterfaceId_para_0A);
         this.Controls.Add(RadioButton_config_0A);
         this.Controls.Add(radioButton_para_0A);
         this.ResumeLayout(false);
      }

      #endregion
   }
}
