using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.UI.Controls;
using Label = Siemens.Automation.UI.Controls.Label;
using UserControl = Siemens.Automation.UI.Controls.UserControl;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
    internal class DataAreas_Controll : UserControl
    {
        private System.ComponentModel.IContainer components;

        public DataAreas_Controll()
        {
            // Note: Do not move or remove "SuspendLayout" and "ResumeLayout" calls.
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;

            this.Name = "DataAreas_Controll";
            this.Size = new Size(600, 300);

            System.Type resType = typeof(Resource);
            /***
             *  Zeilen und Spaltenheader
             * 
            ***/
            // Spaltenheader

            var lb_data_type = new Label();
            lb_data_type.LabelLines = LabelLine.Two;
            lb_data_type.Location   = new Point(35, 10);
            lb_data_type.SchemaType = SchemaType.Objekt;
            lb_data_type.Size       = new Size(120, 18);
            lb_data_type.Style      = LabelStyle.Textfeld;
            lb_data_type.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("data_type", resType);

            this.Controls.Add(lb_data_type);

            var lb_start = new Label();
            lb_start.LabelLines = LabelLine.Two;
            lb_start.Location = new Point(200, 10);
            lb_start.SchemaType = SchemaType.Objekt;
            lb_start.Size = new Size(150, 18);
            lb_start.Style = LabelStyle.Textfeld;
            lb_start.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("start", resType);
            this.Controls.Add(lb_start);

            var lb_db = new Label();
            lb_db.LabelLines = LabelLine.Two;
            lb_db.Location = new Point(380, 10);
            lb_db.SchemaType = SchemaType.Objekt;
            lb_db.Size = new Size(80, 18);
            lb_db.Style = LabelStyle.Textfeld;
            lb_db.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("db_no", resType);

            this.Controls.Add(lb_db);

            // Zeilenheader
            var lb_1 = new Label();
            lb_1.LabelLines = LabelLine.Two;
            lb_1.Location = new Point(6, 32);
            lb_1.SchemaType = SchemaType.Objekt;
            lb_1.Size = new Size(18, 18);
            lb_1.Style = LabelStyle.Textfeld; 
            lb_1.Text = "1";
            lb_1.TextAlign = ContentAlignment.MiddleRight;
            this.Controls.Add(lb_1);

            var lb_2 = new Label();
            lb_2.LabelLines = LabelLine.Two;
            lb_2.Location = new Point(6, 58);
            lb_2.SchemaType = SchemaType.Objekt;
            lb_2.Size = new Size(18, 18);
            lb_2.Style = LabelStyle.Textfeld;
            lb_2.Text = "2";
            lb_2.TextAlign = ContentAlignment.MiddleRight;
            this.Controls.Add(lb_2);

            var lb_3 = new Label();
            lb_3.LabelLines = LabelLine.Two;
            lb_3.Location = new Point(6, 84);
            lb_3.SchemaType = SchemaType.Objekt;
            lb_3.Size = new Size(18, 18);
            lb_3.Style = LabelStyle.Textfeld;
            lb_3.Text = "3";
            lb_3.TextAlign = ContentAlignment.MiddleRight;
            this.Controls.Add(lb_3);

            var lb_4 = new Label();
            lb_4.LabelLines = LabelLine.Two;
            lb_4.Location = new Point(6, 110);
            lb_4.SchemaType = SchemaType.Objekt;
            lb_4.Size = new Size(18, 18);
            lb_4.Style = LabelStyle.Textfeld;
            lb_4.Text = "4"; 
            lb_4.TextAlign = ContentAlignment.MiddleRight;
            this.Controls.Add(lb_4);

            var lb_5 = new Label();
            lb_5.LabelLines = LabelLine.Two;
            lb_5.Location = new Point(6, 136);
            lb_5.SchemaType = SchemaType.Objekt;
            lb_5.Size = new Size(18, 18);
            lb_5.Style = LabelStyle.Textfeld;
            lb_5.Text = "5";
            lb_5.TextAlign = ContentAlignment.MiddleRight;
            this.Controls.Add(lb_5);

            var lb_6 = new Label();
            lb_6.LabelLines = LabelLine.Two;
            lb_6.Location = new Point(6, 162);
            lb_6.SchemaType = SchemaType.Objekt;
            lb_6.Size = new Size(18, 18);
            lb_6.Style = LabelStyle.Textfeld;
            lb_6.Text = "6"; 
            lb_6.TextAlign = ContentAlignment.MiddleRight;
            this.Controls.Add(lb_6);

            var lb_7 = new Label();
            lb_7.LabelLines = LabelLine.Two;
            lb_7.Location = new Point(6, 188);
            lb_7.SchemaType = SchemaType.Objekt;
            lb_7.Size = new Size(18, 18);
            lb_7.Style = LabelStyle.Textfeld;
            lb_7.Text = "7";
            lb_7.TextAlign = ContentAlignment.MiddleRight;
            this.Controls.Add(lb_7);

            var lb_8 = new Label();
            lb_8.LabelLines = LabelLine.Two;
            lb_8.Location = new Point(6, 214);
            lb_8.SchemaType = SchemaType.Objekt;
            lb_8.Size = new Size(18, 18);
            lb_8.Style = LabelStyle.Textfeld;
            lb_8.Text = "8";
            lb_8.TextAlign = ContentAlignment.MiddleRight;
            this.Controls.Add(lb_8);

            /***
             * 
             * DropDown für Datentype
             * 
            ***/

            // Data type area 1
            var cb_data_type_1 = new Automation.UI.Controls.ComboBox();
            cb_data_type_1.Location = new Point(35, 32);
            cb_data_type_1.Size = new Size(120, 18);
            cb_data_type_1.Tag = "OperatingMode_1?Configuration";
            cb_data_type_1.Name = "Data type 1";
            this.Controls.Add(cb_data_type_1);

            // Data type area 2
            var cb_data_type_2 = new Automation.UI.Controls.ComboBox();
            cb_data_type_2.Location = new Point(35, 58);
            cb_data_type_2.Size = new Size(120, 18);
            cb_data_type_2.Tag = "OperatingMode_2?Configuration";
            cb_data_type_2.Name = "Data type 2";
            this.Controls.Add(cb_data_type_2);

            // Data Type area 3
            var cb_data_type_3 = new Automation.UI.Controls.ComboBox();
            cb_data_type_3.Location = new Point(35, 84);
            cb_data_type_3.Size = new Size(120, 18);
            cb_data_type_3.Tag = "OperatingMode_3?Configuration";
            cb_data_type_3.Name = "Data type 3";
            this.Controls.Add(cb_data_type_3);

            // Data type area 4
            var cb_data_type_4 = new Automation.UI.Controls.ComboBox();
            cb_data_type_4.Location = new Point(35, 110);
            cb_data_type_4.Size = new Size(120, 18);
            cb_data_type_4.Tag = "OperatingMode_4?Configuration";
            cb_data_type_4.Name = "Data type 4";
            this.Controls.Add(cb_data_type_4);

            // Data type area 5
            var cb_data_type_5 = new Automation.UI.Controls.ComboBox();
            cb_data_type_5.Location = new Point(35, 136);
            cb_data_type_5.Size = new Size(120, 18);
            cb_data_type_5.Tag = "OperatingMode_5?Configuration";
            cb_data_type_5.Name = "Data type 5";
            this.Controls.Add(cb_data_type_5);

            // Data type area 6
            var cb_data_type_6 = new Automation.UI.Controls.ComboBox();
            cb_data_type_6.Location = new Point(35, 162);
            cb_data_type_6.Size = new Size(120, 18);
            cb_data_type_6.Tag = "OperatingMode_6?Configuration";
            cb_data_type_6.Name = "Data type 6";
            this.Controls.Add(cb_data_type_6);

            // Data type area 7
            var cb_data_type_7 = new Automation.UI.Controls.ComboBox();
            cb_data_type_7.Location = new Point(35, 188);
            cb_data_type_7.Size = new Size(120, 18);
            cb_data_type_7.Tag = "OperatingMode_7?Configuration";
            cb_data_type_7.Name = "Data type 7";
            this.Controls.Add(cb_data_type_7);

            // Data type area 8
            var cb_data_type_8 = new Automation.UI.Controls.ComboBox();
            cb_data_type_8.Location = new Point(35, 214);
            cb_data_type_8.Size = new Size(120, 18);
            cb_data_type_8.Tag = "OperatingMode_8?Configuration";
            cb_data_type_8.Name = "Data type 8";
            this.Controls.Add(cb_data_type_8);

            /***
             * 
             * Values for start
             * 
            ***/
            var start_cont_1 = new Automation.UI.Controls.TextBox();
            start_cont_1.Location = new Point(200, 32);
            start_cont_1.Size = new Size(65, 18);
            start_cont_1.MaxLength = 5;
            start_cont_1.Tag = "int_start_1?Configuration";
            this.Controls.Add(start_cont_1);

            var start_cont_2 = new Automation.UI.Controls.TextBox();
            start_cont_2.Location = new Point(200, 58);
            start_cont_2.Size = new Size(65, 18);
            start_cont_2.MaxLength = 5;
            start_cont_2.Tag = "int_start_2?Configuration";
            this.Controls.Add(start_cont_2);

            var start_cont_3 = new Automation.UI.Controls.TextBox();
            start_cont_3.Location = new Point(200, 84);
            start_cont_3.Size = new Size(65, 18);
            start_cont_3.MaxLength = 5;
            start_cont_3.Tag = "int_start_3?Configuration";
            this.Controls.Add(start_cont_3);

            var start_cont_4 = new Automation.UI.Controls.TextBox();
            start_cont_4.Location = new Point(200, 110);
            start_cont_4.Size = new Size(65, 18);
            start_cont_4.MaxLength = 5;
            start_cont_4.Tag = "int_start_4?Configuration";
            this.Controls.Add(start_cont_4);

            var start_cont_5 = new Automation.UI.Controls.TextBox();
            start_cont_5.Location = new Point(200, 136);
            start_cont_5.Size = new Size(65, 18);
            start_cont_5.MaxLength = 5;
            start_cont_5.Tag = "int_start_5?Configuration";
            this.Controls.Add(start_cont_5);

            var start_cont_6 = new Automation.UI.Controls.TextBox();
            start_cont_6.Location = new Point(200, 162);
            start_cont_6.Size = new Size(65, 18);
            start_cont_6.MaxLength = 5;
            start_cont_6.Tag = "int_start_6?Configuration";
            this.Controls.Add(start_cont_6);

            var start_cont_7 = new Automation.UI.Controls.TextBox();
            start_cont_7.Location = new Point(200, 188);
            start_cont_7.Size = new Size(65, 18);
            start_cont_7.MaxLength = 5;
            start_cont_7.Tag = "int_start_7?Configuration";
            this.Controls.Add(start_cont_7);

            var start_cont_8 = new Automation.UI.Controls.TextBox();
            start_cont_8.Location = new Point(200, 214);
            start_cont_8.Size = new Size(65, 18);
            start_cont_8.MaxLength = 5;
            start_cont_8.Tag = "int_start_8?Configuration";
            this.Controls.Add(start_cont_8);

            /***
             * 
             * Values for End
             * 
            ***/

            var end_cont_1 = new Automation.UI.Controls.TextBox();
            end_cont_1.Location = new Point(295, 32);
            end_cont_1.Size = new Size(65, 18);
            end_cont_1.MaxLength = 5;
            end_cont_1.Tag = "int_end_1?Configuration";
            this.Controls.Add(end_cont_1);

            var end_cont_2 = new Automation.UI.Controls.TextBox();
            end_cont_2.Location = new Point(295, 58);
            end_cont_2.Size = new Size(65, 18);
            end_cont_2.MaxLength = 5;
            end_cont_2.Tag = "int_end_2?Configuration";
            this.Controls.Add(end_cont_2);

            var end_cont_3 = new Automation.UI.Controls.TextBox();
            end_cont_3.Location = new Point(295, 84);
            end_cont_3.Size = new Size(65, 18);
            end_cont_3.MaxLength = 5;
            end_cont_3.Tag = "int_end_3?Configuration";
            this.Controls.Add(end_cont_3);

            var end_cont_4 = new Automation.UI.Controls.TextBox();
            end_cont_4.Location = new Point(295, 110);
            end_cont_4.Size = new Size(65, 18);
            end_cont_4.MaxLength = 5;
            end_cont_4.Tag = "int_end_4?Configuration";
            this.Controls.Add(end_cont_4);

            var end_cont_5 = new Automation.UI.Controls.TextBox();
            end_cont_5.Location = new Point(295, 136);
            end_cont_5.Size = new Size(65, 18);
            end_cont_5.MaxLength = 5;
            end_cont_5.Tag = "int_end_5?Configuration";
            this.Controls.Add(end_cont_5);

            var end_cont_6 = new Automation.UI.Controls.TextBox();
            end_cont_6.Location = new Point(295, 162);
            end_cont_6.Size = new Size(65, 18);
            end_cont_6.MaxLength = 5;
            end_cont_6.Tag = "int_end_6?Configuration";
            this.Controls.Add(end_cont_6);

            var end_cont_7 = new Automation.UI.Controls.TextBox();
            end_cont_7.Location = new Point(295, 188);
            end_cont_7.Size = new Size(65, 18);
            end_cont_7.MaxLength = 5;
            end_cont_7.Tag = "int_end_7?Configuration";
            this.Controls.Add(end_cont_7);

            var end_cont_8 = new Automation.UI.Controls.TextBox();
            end_cont_8.Location = new Point(295, 214);
            end_cont_8.Size = new Size(65, 18);
            end_cont_8.MaxLength = 5;
            end_cont_8.Tag = "int_end_8?Configuration";
            this.Controls.Add(end_cont_8);

            /***
             * 
             * Values for DB-Numbers
             * 
            ***/

            var db_number_1 = new Automation.UI.Controls.TextBox();
            db_number_1.Location = new Point(380, 32);
            db_number_1.Size = new Size(65, 18);
            db_number_1.MaxLength = 5;
            db_number_1.Tag = "int_db_number_1?Configuration";
            this.Controls.Add(db_number_1);

            var db_number_2 = new Automation.UI.Controls.TextBox();
            db_number_2.Location = new Point(380, 58);
            db_number_2.Size = new Size(65, 18);
            db_number_2.MaxLength = 5;
            db_number_2.Tag = "int_db_number_2?Configuration";
            this.Controls.Add(db_number_2);

            var db_number_3 = new Automation.UI.Controls.TextBox();
            db_number_3.Location = new Point(380, 84);
            db_number_3.Size = new Size(65, 18);
            db_number_3.MaxLength = 5;
            db_number_3.Tag = "int_db_number_3?Configuration";
            this.Controls.Add(db_number_3);

            var db_number_4 = new Automation.UI.Controls.TextBox();
            db_number_4.Location = new Point(380, 110);
            db_number_4.Size = new Size(65, 18);
            db_number_4.MaxLength = 5;
            db_number_4.Tag = "int_db_number_4?Configuration";
            this.Controls.Add(db_number_4);

            var db_number_5 = new Automation.UI.Controls.TextBox();
            db_number_5.Location = new Point(380, 136);
            db_number_5.Size = new Size(65, 18);
            db_number_5.MaxLength = 5;
            db_number_5.Tag = "int_db_number_5?Configuration";
            this.Controls.Add(db_number_5);

            var db_number_6 = new Automation.UI.Controls.TextBox();
            db_number_6.Location = new Point(380, 162);
            db_number_6.Size = new Size(65, 18);
            db_number_6.MaxLength = 5;
            db_number_6.Tag = "int_db_number_6?Configuration";
            this.Controls.Add(db_number_6);

            var db_number_7 = new Automation.UI.Controls.TextBox();
            db_number_7.Location = new Point(380, 188);
            db_number_7.Size = new Size(65, 18);
            db_number_7.MaxLength = 5;
            db_number_7.Tag = "int_db_number_7?Configuration";
            this.Controls.Add(db_number_7);

            var db_number_8 = new Automation.UI.Controls.TextBox();
            db_number_8.Location = new Point(380, 214);
            db_number_8.Size = new Size(65, 18);
            db_number_8.MaxLength = 5;
            db_number_8.Tag = "int_db_number_8?Configuration";
            this.Controls.Add(db_number_8);

            // Note: Do not move or remove "SuspendLayout" and "ResumeLayout" calls.
            this.ResumeLayout(false);
        }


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
