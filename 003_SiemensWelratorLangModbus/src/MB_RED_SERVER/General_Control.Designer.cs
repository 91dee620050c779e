namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
    internal class General_Control : Siemens.Automation.UI.Controls.UserControl
    {
        
        public General_Control()
        {
            this.SuspendLayout();
            // 
            // MB_RED_SERVER_General_Control
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Name = "General_Control";
            this.Size = new System.Drawing.Size(600, 300);

            #region generated

            // label_HR_START_OFFSET
            // 
            Automation.UI.Controls.Label label_HR_START_OFFSET = new Automation.UI.Controls.Label();
            label_HR_START_OFFSET.Location = new System.Drawing.Point(12, 3);
            label_HR_START_OFFSET.Name = "label_HR_START_OFFSET";
            label_HR_START_OFFSET.Size = new System.Drawing.Size(100, 13);
            label_HR_START_OFFSET.TabIndex = 3;
            label_HR_START_OFFSET.Tag = "HR_START_OFFSET?Configuration?PlainLabel";
            // 
            // tb_HR_START_OFFSET
            // 
            Automation.UI.Controls.TextBox tb_HR_START_OFFSET = new Automation.UI.Controls.TextBox();
            tb_HR_START_OFFSET.Location = new System.Drawing.Point(114, 3);
            tb_HR_START_OFFSET.Name = "tb_HR_START_OFFSET";
            tb_HR_START_OFFSET.Size = new System.Drawing.Size(178, 20);
            tb_HR_START_OFFSET.TabIndex = 4;
            tb_HR_START_OFFSET.Tag = "HR_START_OFFSET?Configuration";

            // 
            // label_QB_Start
            // 
            Automation.UI.Controls.Label label_QB_Start = new Automation.UI.Controls.Label();
            label_QB_Start.Location = new System.Drawing.Point(12, 31);
            label_QB_Start.Name = "label_QB_Start";
            label_QB_Start.Size = new System.Drawing.Size(100, 13);
            label_QB_Start.TabIndex = 5;
            label_QB_Start.Tag = "QB_Start?Configuration?PlainLabel";
            // 
            // tb_QB_Start
            // 
            Automation.UI.Controls.TextBox tb_QB_Start = new Automation.UI.Controls.TextBox();
            tb_QB_Start.Location = new System.Drawing.Point(114, 31);
            tb_QB_Start.Name = "QB_Start";
            tb_QB_Start.Size = new System.Drawing.Size(178, 20);
            tb_QB_Start.TabIndex = 6;
            tb_QB_Start.Tag = "QB_Start?Configuration";
            // 
            // label_QB_Count
            // 
            Automation.UI.Controls.Label label_QB_Count = new Automation.UI.Controls.Label();
            label_QB_Count.Location = new System.Drawing.Point(12, 61);
            label_QB_Count.Name = "label_label_QB_Count";
            label_QB_Count.Size = new System.Drawing.Size(100, 13);
            label_QB_Count.TabIndex = 7;
            label_QB_Count.Tag = "QB_Count?Configuration?PlainLabel";
            // 
            // tb_QB_Count
            // 
            Automation.UI.Controls.TextBox tb_QB_Count = new Automation.UI.Controls.TextBox();
            tb_QB_Count.Location = new System.Drawing.Point(114, 61);
            tb_QB_Count.Name = "QB_Count";
            tb_QB_Count.Size = new System.Drawing.Size(178, 20);
            tb_QB_Count.TabIndex = 8;
            tb_QB_Count.Tag = "QB_Count?Configuration";

            // 
            // label_QB_Read_Start
            // 
            Automation.UI.Controls.Label label_QB_Read_Start = new Automation.UI.Controls.Label();
            label_QB_Read_Start.Location = new System.Drawing.Point(12, 91);
            label_QB_Read_Start.Name = "label_QB_Read_Start";
            label_QB_Read_Start.Size = new System.Drawing.Size(100, 13);
            label_QB_Read_Start.TabIndex = 9;
            label_QB_Read_Start.Tag = "QB_Read_Start?Configuration?PlainLabel";
            // 
            // tb_QB_Read_Start
            // 
            Automation.UI.Controls.TextBox tb_QB_Read_Start = new Automation.UI.Controls.TextBox();
            tb_QB_Read_Start.Location = new System.Drawing.Point(114, 91);
            tb_QB_Read_Start.Name = "QB_Read_Start";
            tb_QB_Read_Start.Size = new System.Drawing.Size(178, 20);
            tb_QB_Read_Start.TabIndex = 10;
            tb_QB_Read_Start.Tag = "QB_Read_Start?Configuration";

            // 
            // label_QB_Read_Count
            // 
            Automation.UI.Controls.Label label_QB_Read_Count = new Automation.UI.Controls.Label();
            label_QB_Read_Count.Location = new System.Drawing.Point(12, 121);
            label_QB_Read_Count.Name = "label_QB_Read_Count";
            label_QB_Read_Count.Size = new System.Drawing.Size(100, 13);
            label_QB_Read_Count.TabIndex = 9;
            label_QB_Read_Count.Tag = "QB_Read_Count?Configuration?PlainLabel";
            // 
            // tb_QB_Read_Count
            // 
            Automation.UI.Controls.TextBox tb_QB_Read_Count = new Automation.UI.Controls.TextBox();
            tb_QB_Read_Count.Location = new System.Drawing.Point(114, 121);
            tb_QB_Read_Count.Name = "QB_Read_Count";
            tb_QB_Read_Count.Size = new System.Drawing.Size(178, 20);
            tb_QB_Read_Count.TabIndex = 10;
            tb_QB_Read_Count.Tag = "QB_Read_Count?Configuration";

            // 
            // label_IB_Read_Start
            // 
            Automation.UI.Controls.Label label_IB_Read_Start = new Automation.UI.Controls.Label();
            label_IB_Read_Start.Location = new System.Drawing.Point(12, 151);
            label_IB_Read_Start.Name = "label_IB_Read_Start";
            label_IB_Read_Start.Size = new System.Drawing.Size(100, 13);
            label_IB_Read_Start.TabIndex = 9;
            label_IB_Read_Start.Tag = "IB_Read_Start?Configuration?PlainLabel";
            // 
            // tb_IB_Read_Start
            // 
            Automation.UI.Controls.TextBox tb_IB_Read_Start = new Automation.UI.Controls.TextBox();
            tb_IB_Read_Start.Location = new System.Drawing.Point(114, 151);
            tb_IB_Read_Start.Name = "IB_Read_Start";
            tb_IB_Read_Start.Size = new System.Drawing.Size(178, 20);
            tb_IB_Read_Start.TabIndex = 10;
            tb_IB_Read_Start.Tag = "IB_Read_Start?Configuration";

            // 
            // label_IB_Read_Count
            // 
            Automation.UI.Controls.Label label_IB_Read_Count = new Automation.UI.Controls.Label();
            label_IB_Read_Count.Location = new System.Drawing.Point(12, 181);
            label_IB_Read_Count.Name = "label_IB_Read_Count";
            label_IB_Read_Count.Size = new System.Drawing.Size(100, 13);
            label_IB_Read_Count.TabIndex = 9;
            label_IB_Read_Count.Tag = "IB_Read_Count?Configuration?PlainLabel";
            // 
            // tb_IB_Read_Count
            // 
            Automation.UI.Controls.TextBox tb_IB_Read_Count = new Automation.UI.Controls.TextBox();
            tb_IB_Read_Count.Location = new System.Drawing.Point(114, 181);
            tb_IB_Read_Count.Name = "IB_Read_Count";
            tb_IB_Read_Count.Size = new System.Drawing.Size(178, 20);
            tb_IB_Read_Count.TabIndex = 10;
            tb_IB_Read_Count.Tag = "IB_Read_Count?Configuration";

            // controls
            this.Controls.Add(label_QB_Start);
            this.Controls.Add(label_HR_START_OFFSET);
            this.Controls.Add(tb_QB_Start);
            this.Controls.Add(tb_HR_START_OFFSET);
            this.Controls.Add(label_QB_Count);
            this.Controls.Add(tb_QB_Count);
            this.Controls.Add(label_QB_Read_Start);
            this.Controls.Add(tb_QB_Read_Start);
            this.Controls.Add(label_QB_Read_Count);
            this.Controls.Add(tb_QB_Read_Count);
            this.Controls.Add(label_IB_Read_Start);
            this.Controls.Add(tb_IB_Read_Start);
            this.Controls.Add(label_IB_Read_Count);
            this.Controls.Add(tb_IB_Read_Count);


            #endregion generated

            this.ResumeLayout(false);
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

        #region Windows-Formular-Designer-generierter Code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
