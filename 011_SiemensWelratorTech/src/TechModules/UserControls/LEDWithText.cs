/*
 * A user control that places an LED at its left edge with a text label beside it. It forwards LED
 * state, LED type, accessible name and label text to the two child controls. Setting LabelLines
 * also resizes the control, and Tag fans out to both children with different values. A companion
 * type editor paints a colored swatch for each LED type in the property grid.
 */
using Siemens.Automation.UI.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.TechModules.UserControls
{
    public sealed partial class LEDWithText : Siemens.Automation.UI.Controls.UserControl, IServiceProvider
    {
        private System.ComponentModel.IContainer components;
        private LED m_LED;
        private Siemens.Automation.UI.Controls.Label m_Label;

        public LEDWithText()
        {
            InitializeComponent();
            m_Label.Enabled = true;
        }

        [Browsable(true)]
        [Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        new public object Tag
        {
            // The getter always returns null; the value is kept only in the child controls.
            get { return null; }
            set
            {
                m_LED.Tag = value;
                // The label gets the value with "?Label" appended, so "Weld" becomes "Weld?Label";
                // a null value gives "?Label".
                m_Label.Tag = value + "?Label";
            }
        }

        [Browsable(true)]
        [Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public new string AccessibleName
        {
            // Only the LED carries the accessible name; the label is not given one.
            get { return m_LED.AccessibleName; }
            set { m_LED.AccessibleName = value; }
        }

        [Browsable(true)]
        [Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public short iState
        {
            get { return m_LED.iState; }
            set { m_LED.iState = value; }
        }

        [Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Siemens.Automation.Basics.MultiLanguageString MultiLanguageText
        {
            get { return m_Label.MultiLanguageText; }
            set { m_Label.MultiLanguageText = value; }
        }

        [Editor(typeof(LEDWithTextTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public LED_Types LEDType
        {
            get { return m_LED.Type; }
            set { m_LED.Type = value; }
        }

        [Browsable(true)]
        [Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Siemens.Automation.UI.Controls.LabelLine LabelLines
        {
            get { return this.m_Label.LabelLines; }
            set
            {
                m_Label.LabelLines = value;
                // One line gives a height of 30 and any other value gives 18. The height also
                // becomes the maximum, so the control cannot be stretched taller.
                Int32 newHeight = value == LabelLine.One ? 30 : 18;
                this.MaximumSize = new Size(Int16.MaxValue, newHeight);
                this.Height = newHeight;
            }
        }

        /// <summary>
        /// This explicit implementation returns null for every service type.
        /// </summary>
        object System.IServiceProvider.GetService(Type serviceType)
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are released
            // through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label starts at x 18, right of the LED, and stretches with the right edge. The
        /// control starts at 180 by 18 pixels with a two-line label. Child index 0 brings the label
        /// to the front, so it draws above the LED where they overlap.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LED = new LED();
            this.m_Label = new Siemens.Automation.UI.Controls.Label();
            this.SuspendLayout();

            this.m_LED.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            this.m_LED.Location = new System.Drawing.Point(0, 0);
            this.m_LED.Name = "m_LED";
            this.m_LED.TabIndex = 0;

            this.m_Label.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_Label.LabelLines = LabelLine.Two;
            this.m_Label.Location = new System.Drawing.Point(18, 0);
            this.m_Label.Name = "m_Label";
            this.m_Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.IndustryStandard;
            this.m_Label.Size = new System.Drawing.Size(156, 18);
            this.m_Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Left;
            this.m_Label.TabIndex = 0;
            this.m_Label.Text = "label";
            this.m_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.m_LED);
            this.Controls.Add(this.m_Label);
            this.MaximumSize = new Size(UInt16.MaxValue, 18);
            this.Name = "LEDWithText";
            this.Size = new System.Drawing.Size(180, 18);
            this.Controls.SetChildIndex(this.m_Label, 0);
            this.ResumeLayout(false);
        }

    }

    /// <summary>
    /// Draws a color swatch for an LEDType value in the property grid.
    /// </summary>
    class LEDWithTextTypeEditor : System.Drawing.Design.UITypeEditor
    {
        public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // A value that is not an LED type, such as null, is painted as Normal, that is, green.
            LED_Types ledType = e.Value is LED_Types ? (LED_Types)e.Value : LED_Types.Normal;

            Brush brush;
            switch (ledType)
            {
                case LED_Types.Normal:
                    brush = Brushes.Green;
                    break;
                case LED_Types.Warning:
                    brush = Brushes.Yellow;
                    break;
                case LED_Types.Error:
                    brush = Brushes.Red;
                    break;
                case LED_Types.Info:
                    brush = Brushes.DeepSkyBlue;
                    break;
                default:
                    // Any LED type not listed above is painted gray.
                    brush = Brushes.Gray;
                    break;
            }

            e.Graphics.FillRectangle(brush, e.Bounds);
        }

        /// <summary>
        /// Returns true for every context, so the grid always calls PaintValue.
        /// </summary>
        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
