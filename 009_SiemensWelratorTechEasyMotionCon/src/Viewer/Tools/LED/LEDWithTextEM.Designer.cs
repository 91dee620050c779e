using System;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED;
using Siemens.Welrator.Tech.TechModules.UserControls;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED
{
    public sealed partial class LEDWithTextEM
    {
        #region Override the default properties

        /// <summary>
        /// Gets or sets the multi language text.
        /// </summary>
        /// <value>The multi language text.</value>
        [System.ComponentModel.Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public new MultiLanguageString MultiLanguageText
        {
            get { return m_Label.MultiLanguageText; }

            set { m_Label.MultiLanguageText = value; }
        }

        /// <summary>
        /// Gets or sets the type of the LED.
        /// </summary>
        /// <value>The type of the LED.</value>
        [System.ComponentModel.Editor(typeof(LEDWithTextTypeEditorEM), typeof(System.Drawing.Design.UITypeEditor))]
        public new Siemens.Automation.UI.Controls.LED_Types LEDType
        {
            get { return base.Type; }

            set { base.Type = value; }
        }

        /// <summary>
        /// the Label next to the LED.
        /// </summary>
        /// <value>The label lines.</value>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public new Siemens.Automation.UI.Controls.LabelLine LabelLines
        {
            get { return m_Label.LabelLines; }

            set 
            { 
				m_Label.LabelLines = value;
				int height = (value == Automation.UI.Controls.LabelLine.SingleLine) ? 30 : 18;
				this.MaximumSize = new System.Drawing.Size(32767, height);
				this.Height = height;
            }
        }

        #endregion

        #region Private event handling

        // Mouse event from the label needs to be forwared to the controlhandler that has no knowledge of label.
        void LabelMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        #endregion

        #region IServiceProvider methods

        object System.IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == typeof(Siemens.Automation.UI.Controls.ICustomFacadeFactory))
            {
                return LEDWithTextFacadeFactoryEM.Instance;
            }

            return null;
        }

        #endregion
        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
			if (m_Label != null)
			{
				m_Label.MouseMove -= LabelMouseMove;
			}
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private Siemens.Automation.UI.Controls.Label m_Label;

        private void InitializeComponent()
        {
            this.m_Label = new Siemens.Automation.UI.Controls.Label();
            this.SuspendLayout();

            // m_Label
            this.m_Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Label.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.m_Label.Location = new System.Drawing.Point(18, 0);
            this.m_Label.Name = "m_Label";
            this.m_Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.m_Label.Size = new System.Drawing.Size(156, 18);
            this.m_Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Standard;
            this.m_Label.TabIndex = 0;
            this.m_Label.Text = "label";
            this.m_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_Label.MouseMove += LabelMouseMove;
            // LEDWithText
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_Label);
            this.MaximumSize = new System.Drawing.Size(65535, 18);
            this.Name = "LEDWithText";
            this.Size = new System.Drawing.Size(180, 18);
            this.Controls.SetChildIndex(this.m_Label, 0);
            this.ResumeLayout(false);
        }

        #endregion

		#region Tooltip
		private void ConnectToolTip()
		{
			ToolTipInfo toolTip = new ToolTipInfo();
			toolTip.AutoConnect(m_Label);
		}	
		#endregion Tooltip
    }
}
