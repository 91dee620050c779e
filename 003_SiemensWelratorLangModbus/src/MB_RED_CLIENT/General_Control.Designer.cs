namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
   class General_Control : Siemens.Automation.UI.Controls.UserControl
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      public General_Control()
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
         // General_Control
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.Name = "General_Control";
         this.Size = new System.Drawing.Size(600, 300);
         this.AutoScroll = true;

         Siemens.Automation.UI.Controls.Label label_MB_Unit_ID = new Siemens.Automation.UI.Controls.Label();
         label_MB_Unit_ID.Location = new System.Drawing.Point(12, 61);
         label_MB_Unit_ID.Name = "label_MB_Unit_ID";
         label_MB_Unit_ID.Size = new System.Drawing.Size(100, 13);
         label_MB_Unit_ID.TabIndex = 3;
         label_MB_Unit_ID.Tag = (@"MB_Unit_ID?Configuration?PlainLabel");

         Siemens.Automation.UI.Controls.TextBox tb_MB_Unit_ID = new Siemens.Automation.UI.Controls.TextBox();
         tb_MB_Unit_ID.Location = new System.Drawing.Point(150, 61);
         tb_MB_Unit_ID.Name = "tb_MB_Unit_ID";
         tb_MB_Unit_ID.Size = new System.Drawing.Size(178, 20);
         tb_MB_Unit_ID.TabIndex = 4;
         tb_MB_Unit_ID.Tag = (@"MB_Unit_ID?Configuration");

         Siemens.Automation.UI.Controls.Label label_Blocked_Proc_Timeout = new Siemens.Automation.UI.Controls.Label();
         label_Blocked_Proc_Timeout.Location = new System.Drawing.Point(12, 3);
         label_Blocked_Proc_Timeout.Name = "label_Blocked_Proc_Timeout";
         label_Blocked_Proc_Timeout.Size = new System.Drawing.Size(130, 13);
         label_Blocked_Proc_Timeout.TabIndex = 5;
         label_Blocked_Proc_Timeout.Tag = (@"Blocked_Proc_Timeout?Configuration?PlainLabel");

         Siemens.Automation.UI.Controls.TextBox tb_Blocked_Proc_Timeout = new Siemens.Automation.UI.Controls.TextBox();
         tb_Blocked_Proc_Timeout.Location = new System.Drawing.Point(150, 3);
         tb_Blocked_Proc_Timeout.Name = "Blocked_Proc_Timeout";
         tb_Blocked_Proc_Timeout.Size = new System.Drawing.Size(178, 20);
         tb_Blocked_Proc_Timeout.TabIndex = 6;
         tb_Blocked_Proc_Timeout.Tag = (@"Blocked_Proc_Timeout?Configuration");

         Siemens.Automation.UI.Controls.Label label_RCV_TIMEOUT = new Siemens.Automation.UI.Controls.Label();
         label_RCV_TIMEOUT.Location = new System.Drawing.Point(12, 31);
         label_RCV_TIMEOUT.Name = "label_Blocked_Proc_Timeout";
         label_RCV_TIMEOUT.Size = new System.Drawing.Size(130, 13);
         label_RCV_TIMEOUT.TabIndex = 7;
         label_RCV_TIMEOUT.Tag = (@"RCV_TIMEOUT?Configuration?PlainLabel");

         Siemens.Automation.UI.Controls.TextBox tb_RCV_TIMEOUT = new Siemens.Automation.UI.Controls.TextBox();
         tb_RCV_TIMEOUT.Location = new System.Drawing.Point(150, 31);
         tb_RCV_TIMEOUT.Name = "Blocked_Proc_Timeout";
         tb_RCV_TIMEOUT.Size = new System.Drawing.Size(178, 20);
         tb_RCV_TIMEOUT.TabIndex = 8;
         tb_RCV_TIMEOUT.Tag = (@"RCV_TIMEOUT?Configuration");

         Siemens.Automation.UI.Controls.Label label_Retries = new Siemens.Automation.UI.Controls.Label();
         label_Retries.Location = new System.Drawing.Point(12, 91);
         label_Retries.Name = "label_Blocked_Proc_Timeout";
         label_Retries.Size = new System.Drawing.Size(100, 13);
         label_Retries.TabIndex = 9;
         label_Retries.Text = Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT.Resource.retries;

         Siemens.Automation.UI.Controls.TextBox tb_Retries = new Siemens.Automation.UI.Controls.TextBox();
         tb_Retries.Location = new System.Drawing.Point(150, 91);
         tb_Retries.Name = "Blocked_Proc_Timeout";
         tb_Retries.Size = new System.Drawing.Size(178, 20);
         tb_Retries.TabIndex = 10;
         tb_Retries.Tag = (@"Retries?Configuration");
         // 
         // General_Control end

         this.Controls.Add(label_Blocked_Proc_Timeout);
         this.Controls.Add(label_MB_Unit_ID);
         this.Controls.Add(tb_Blocked_Proc_Timeout);
         this.Controls.Add(tb_MB_Unit_ID);
         this.Controls.Add(label_RCV_TIMEOUT);
         this.Controls.Add(tb_RCV_TIMEOUT);
         this.Controls.Add(label_Retries);
         this.Controls.Add(tb_Retries);

         this.ResumeLayout(false);
      }

      #endregion
   }
}
