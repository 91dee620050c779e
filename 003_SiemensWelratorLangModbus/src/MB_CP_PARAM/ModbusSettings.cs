/*
 * Provides a printable editor view whose control is a fixed 600×180 panel built in code rather
 * than by the designer. The panel holds two rows, each a label next to a text box. Each label's
 * Tag is its text box's Tag plus "?Label", which ties the pair together under one tag.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Lang.Modbus;
using Siemens.Welrator.Lang.Modbus.MB_CP_PARAM;
using System.Drawing;
using AUICR = Siemens.Automation.UI.Controls;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
    internal class ModbusSettings : TfpAbstractViewDlc<ModbusSettings_Control>
    {
        public override bool ViewPrintAllowed()
        {
            return true;
        }
    }
    
     internal class ModbusSettings_Control : AUICR.UserControl
    {
        System.ComponentModel.IContainer components = null;

         public ModbusSettings_Control()
        {
            // Layout is suspended while the child controls are added and resumed at the end, so
            // the control is not laid out again after each addition.
            this.SuspendLayout();
            // 
            // ModbusSettings_Control
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = false;
            this.Name = "ModbusSettings_Control";
            this.Size = new System.Drawing.Size(600, 180);
            AUICR.Label myLabel1 = new AUICR.Label();
            myLabel1.LabelLines = AUICR.LabelLine.Two;
            myLabel1.Location = new Point(6, 6);
            myLabel1.SchemaType = (AUICR.SchemaType)1;
            myLabel1.Size = new Size(150, 18);
            myLabel1.Tag = "id?Configuration?Label";
            this.Controls.Add(myLabel1);

            AUICR.TextBox myText = new AUICR.TextBox();
            myText.Size = new Size(80, 18);
            myText.Location = new Point(190, 6);
            myText.MaxLength = 7;
            myText.Tag = "id?Configuration";
            myText.Text = "Connection ID";
            this.Controls.Add(myText);
           
            

            // The second row repeats the first row's geometry 26 pixels lower: y is 32 instead of
            // 6, with the same 150-wide label and 80-wide text box at x 190.
            AUICR.Label myLabel2 = new AUICR.Label();
            myLabel2.LabelLines = AUICR.LabelLine.Two;
            myLabel2.Location = new Point(6, 32);
            myLabel2.SchemaType = (AUICR.SchemaType)1;
            myLabel2.Size = new Size(150, 18);
            myLabel2.Tag = "laddr?Configuration?Label";
            this.Controls.Add(myLabel2);


            AUICR.TextBox myText2 = new AUICR.TextBox();
            myText2.Size = new Size(80, 18);
            myText2.Location = new Point(190, 32);
            myText2.MaxLength = 7;
             myText2.Tag = "laddr?Configuration";
            myText2.Text = "LADDR";
            this.Controls.Add(myText2);


            // Passing false resumes layout without forcing an immediate layout pass.
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The components container is disposed only on an explicit dispose, where disposing is
        /// true, and only if it exists; base.Dispose always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
