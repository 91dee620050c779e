/*
 * Builds, in code, a fixed grid of eight data-area rows under four column headers, with a row
 * number label at the left of each row. Each row has one combo box and three text boxes, at x 35,
 * 200, 295 and 380. Rows step down 26 pixels from y 32, so row 8 sits at y 214. Every input
 * control carries a Tag string naming a per-row entry followed by "?Configuration", and nothing in
 * this class reads the Tags back or fills the combo boxes. All layout happens in the constructor,
 * and Dispose releases the components container before calling the base.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
/// <summary>
/// View control inside the view.
/// </summary>
	internal class DataAreas_Controll : Siemens.Automation.UI.Controls.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the DataAreas_Controll class.
		/// </summary>
		public DataAreas_Controll()
		{
			//
			// Required for Windows Form Designer support
			//
			this.SuspendLayout();
			// AutoScaleMode None keeps every hard-coded pixel position below unscaled, whatever
			// the font or DPI.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			// AutoScroll shows scroll bars once the host makes the view smaller than the area the
			// controls cover, about 460 by 232 pixels (DB-No. header 380 + 80 wide, row 8 at 214 +
			// 18 high).
			this.AutoScroll = true;
			this.Name = "ViewControl0";
			// At the default 600 by 300 every control already fits, so no scroll bars show at this
			// size.
			this.Size = new System.Drawing.Size(600, 300);

			// All four header texts are looked up by key in this resource type, so any new header
			// needs a matching key there.
			System.Type resourceType = typeof(Siemens.Welrator.Lang.Modbus.MB_RED_SERVER.Resource);
			// Header "Data type"
			Siemens.Automation.UI.Controls.Label LabelDataType = new Siemens.Automation.UI.Controls.Label();
			// The LabelLines, SchemaType and Style values cast from raw numbers are the same on
			// every label in this control; change them together to keep headers and row numbers
			// alike.
			LabelDataType.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			// Headers sit at y 10, 22 pixels above the first row at y 32, and each header's x
			// matches the left edge of the input controls in its column.
			LabelDataType.Location = new System.Drawing.Point(35, 10);
			LabelDataType.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			// 120 wide, the same width as the combo boxes under it.
			LabelDataType.Size = new System.Drawing.Size(120, 18);
			LabelDataType.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			// The "data_type" key is resolved through the resource type, so the header follows the
			// UI language instead of showing fixed text.
			LabelDataType.MultiLanguageText = new MultiLanguageString("data_type", resourceType);
			this.Controls.Add(LabelDataType);

			// Header "Start"
			Siemens.Automation.UI.Controls.Label LabelStart = new Siemens.Automation.UI.Controls.Label();
			LabelStart.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			// x 200 matches the start address boxes; at 80 pixels this header is wider than the
			// 65-pixel boxes beneath it.
			LabelStart.Location = new System.Drawing.Point(200, 10);
			LabelStart.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			LabelStart.Size = new System.Drawing.Size(80, 18);
			LabelStart.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			LabelStart.MultiLanguageText = new MultiLanguageString("start", resourceType);
			this.Controls.Add(LabelStart);

			// Header "Length"
			Siemens.Automation.UI.Controls.Label LabelLength = new Siemens.Automation.UI.Controls.Label();
			LabelLength.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			// x 295 lines up with the Length text boxes, whose Tags use int_end_n names.
			LabelLength.Location = new System.Drawing.Point(295, 10);
			LabelLength.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			LabelLength.Size = new System.Drawing.Size(70, 18);
			LabelLength.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			LabelLength.MultiLanguageText = new MultiLanguageString("length", resourceType);
			this.Controls.Add(LabelLength);

			// Header "DB-No."
			Siemens.Automation.UI.Controls.Label LabelDBNo = new Siemens.Automation.UI.Controls.Label();
			LabelDBNo.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			// x 380 lines up with the DB-No. text boxes; with 80 width this header ends at x 460,
			// the rightmost edge of any control here.
			LabelDBNo.Location = new System.Drawing.Point(380, 10);
			LabelDBNo.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			LabelDBNo.Size = new System.Drawing.Size(80, 18);
			LabelDBNo.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			LabelDBNo.MultiLanguageText = new MultiLanguageString("db_no", resourceType);
			this.Controls.Add(LabelDBNo);

			// Label "1"
			Siemens.Automation.UI.Controls.Label Label1 = new Siemens.Automation.UI.Controls.Label();
			Label1.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			// Row number labels sit at x 6, left of the combo boxes at 35; label n is at y 32 + 26
			// × (n − 1).
			Label1.Location = new System.Drawing.Point(6, 32);
			Label1.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			Label1.Size = new System.Drawing.Size(18, 18);
			Label1.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			// Row numbers are set as plain Text, so they are not looked up in the resource type
			// and read the same in every language.
			Label1.Text = "1";
			// Right alignment keeps the digit close to the combo box, since the 18-pixel label
			// ends at x 24 and the combo box starts at 35.
			Label1.TextAlign = ContentAlignment.MiddleRight;
			this.Controls.Add(Label1);

			// Label "2"
			Siemens.Automation.UI.Controls.Label Label2 = new Siemens.Automation.UI.Controls.Label();
			Label2.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			// 58 = 32 + 26, one row step below row 1.
			Label2.Location = new System.Drawing.Point(6, 58);
			Label2.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			Label2.Size = new System.Drawing.Size(18, 18);
			Label2.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			Label2.Text = "2";
			Label2.TextAlign = ContentAlignment.MiddleRight;
			this.Controls.Add(Label2);

			// Label "3"
			Siemens.Automation.UI.Controls.Label Label3 = new Siemens.Automation.UI.Controls.Label();
			Label3.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			Label3.Location = new System.Drawing.Point(6, 84);
			Label3.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			Label3.Size = new System.Drawing.Size(18, 18);
			Label3.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			Label3.Text = "3";
			Label3.TextAlign = ContentAlignment.MiddleRight;
			this.Controls.Add(Label3);

			// Label "4"
			Siemens.Automation.UI.Controls.Label Label4 = new Siemens.Automation.UI.Controls.Label();
			Label4.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			Label4.Location = new System.Drawing.Point(6, 110);
			Label4.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			Label4.Size = new System.Drawing.Size(18, 18);
			Label4.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			Label4.Text = "4";
			Label4.TextAlign = ContentAlignment.MiddleRight;
			this.Controls.Add(Label4);

			// Label "5"
			Siemens.Automation.UI.Controls.Label Label5 = new Siemens.Automation.UI.Controls.Label();
			Label5.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			Label5.Location = new System.Drawing.Point(6, 136);
			Label5.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			Label5.Size = new System.Drawing.Size(18, 18);
			Label5.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			Label5.Text = "5";
			Label5.TextAlign = ContentAlignment.MiddleRight;
			this.Controls.Add(Label5);

			// Label "6"
			Siemens.Automation.UI.Controls.Label Label6 = new Siemens.Automation.UI.Controls.Label();
			Label6.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			Label6.Location = new System.Drawing.Point(6, 162);
			Label6.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			Label6.Size = new System.Drawing.Size(18, 18);
			Label6.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			Label6.Text = "6";
			Label6.TextAlign = ContentAlignment.MiddleRight;
			this.Controls.Add(Label6);

			// Label "7"
			Siemens.Automation.UI.Controls.Label Label7 = new Siemens.Automation.UI.Controls.Label();
			Label7.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			Label7.Location = new System.Drawing.Point(6, 188);
			Label7.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			Label7.Size = new System.Drawing.Size(18, 18);
			Label7.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			Label7.Text = "7";
			Label7.TextAlign = ContentAlignment.MiddleRight;
			this.Controls.Add(Label7);

			// Label "8"
			Siemens.Automation.UI.Controls.Label Label8 = new Siemens.Automation.UI.Controls.Label();
			Label8.LabelLines = ((Siemens.Automation.UI.Controls.LabelLine)(2));
			// 214 = 32 + 26 × 7, the last row; a ninth row would land at 240 and would still fit
			// within the 300-pixel height.
			Label8.Location = new System.Drawing.Point(6, 214);
			Label8.SchemaType = ((Siemens.Automation.UI.Controls.SchemaType)(1));
			Label8.Size = new System.Drawing.Size(18, 18);
			Label8.Style = ((Siemens.Automation.UI.Controls.LabelStyle)(0));
			Label8.Text = "8";
			Label8.TextAlign = ContentAlignment.MiddleRight;
			this.Controls.Add(Label8);

			// Data type 1
			Siemens.Automation.UI.Controls.ComboBox comboBoxDataType1 = new Siemens.Automation.UI.Controls.ComboBox();
			// Each combo box shares its row's y with that row's label and text boxes, so all
			// controls of one row line up.
			comboBoxDataType1.Location = new System.Drawing.Point(35, 32);
			comboBoxDataType1.Size = new System.Drawing.Size(120, 18);
			// The Tag pairs the per-row name OperatingMode_1 with "?Configuration"; only the
			// number changes from row to row, so that number is all that tells the rows apart in
			// these Tags.
			comboBoxDataType1.Tag = "OperatingMode_1?Configuration";
			// Only the combo boxes get a Name here; the text boxes below are given a Tag but no
			// Name.
			comboBoxDataType1.Name = "Data type 1";
			this.Controls.Add(comboBoxDataType1);

			// Data type 2
			Siemens.Automation.UI.Controls.ComboBox comboBoxDataType2 = new Siemens.Automation.UI.Controls.ComboBox();
			comboBoxDataType2.Location = new System.Drawing.Point(35, 58);
			comboBoxDataType2.Size = new System.Drawing.Size(120, 18);
			// Same pattern as row 1 with the number 2; keep the number in Tag, Name and y position
			// in step when editing a row.
			comboBoxDataType2.Tag = "OperatingMode_2?Configuration";
			comboBoxDataType2.Name = "Data type 2";
			this.Controls.Add(comboBoxDataType2);

			// Data type 3
			Siemens.Automation.UI.Controls.ComboBox comboBoxDataType3 = new Siemens.Automation.UI.Controls.ComboBox();
			comboBoxDataType3.Location = new System.Drawing.Point(35, 84);
			comboBoxDataType3.Size = new System.Drawing.Size(120, 18);
			comboBoxDataType3.Tag = "OperatingMode_3?Configuration";
			comboBoxDataType3.Name = "Data type 3";
			this.Controls.Add(comboBoxDataType3);

			// Data type 4
			Siemens.Automation.UI.Controls.ComboBox comboBoxDataType4 = new Siemens.Automation.UI.Controls.ComboBox();
			comboBoxDataType4.Location = new System.Drawing.Point(35, 110);
			comboBoxDataType4.Size = new System.Drawing.Size(120, 18);
			comboBoxDataType4.Tag = "OperatingMode_4?Configuration";
			comboBoxDataType4.Name = "Data type 4";
			this.Controls.Add(comboBoxDataType4);

			// Data type 5
			Siemens.Automation.UI.Controls.ComboBox comboBoxDataType5 = new Siemens.Automation.UI.Controls.ComboBox();
			comboBoxDataType5.Location = new System.Drawing.Point(35, 136);
			comboBoxDataType5.Size = new System.Drawing.Size(120, 18);
			comboBoxDataType5.Tag = "OperatingMode_5?Configuration";
			comboBoxDataType5.Name = "Data type 5";
			this.Controls.Add(comboBoxDataType5);

			// Data type 6
			Siemens.Automation.UI.Controls.ComboBox comboBoxDataType6 = new Siemens.Automation.UI.Controls.ComboBox();
			comboBoxDataType6.Location = new System.Drawing.Point(35, 162);
			comboBoxDataType6.Size = new System.Drawing.Size(120, 18);
			comboBoxDataType6.Tag = "OperatingMode_6?Configuration";
			comboBoxDataType6.Name = "Data type 6";
			this.Controls.Add(comboBoxDataType6);

			// Data type 7
			Siemens.Automation.UI.Controls.ComboBox comboBoxDataType7 = new Siemens.Automation.UI.Controls.ComboBox();
			comboBoxDataType7.Location = new System.Drawing.Point(35, 188);
			comboBoxDataType7.Size = new System.Drawing.Size(120, 18);
			comboBoxDataType7.Tag = "OperatingMode_7?Configuration";
			comboBoxDataType7.Name = "Data type 7";
			this.Controls.Add(comboBoxDataType7);

			// Data type 8
			Siemens.Automation.UI.Controls.ComboBox comboBoxDataType8 = new Siemens.Automation.UI.Controls.ComboBox();
			// Last combo box, row 8 at y 214.
			comboBoxDataType8.Location = new System.Drawing.Point(35, 214);
			comboBoxDataType8.Size = new System.Drawing.Size(120, 18);
			comboBoxDataType8.Tag = "OperatingMode_8?Configuration";
			comboBoxDataType8.Name = "Data type 8";
			this.Controls.Add(comboBoxDataType8);

			// Address 1
			Siemens.Automation.UI.Controls.TextBox textBoxAddress1 = new Siemens.Automation.UI.Controls.TextBox();
			// Start boxes are 65 wide at x 200, leaving 30 pixels before the Length column at 295.
			textBoxAddress1.Location = new System.Drawing.Point(200, 32);
			textBoxAddress1.Size = new System.Drawing.Size(65, 18);
			// MaxLength 5 limits typed input to five characters, so "65535" fits and a sixth digit
			// is refused; it limits length only and does not check that the text is a number.
			textBoxAddress1.MaxLength = 5;
			// Start boxes carry int_start_n Tags, where n is the row number.
			textBoxAddress1.Tag = "int_start_1?Configuration";
			this.Controls.Add(textBoxAddress1);

			// Address 2
			Siemens.Automation.UI.Controls.TextBox textBoxAddress2 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxAddress2.Location = new System.Drawing.Point(200, 58);
			textBoxAddress2.Size = new System.Drawing.Size(65, 18);
			textBoxAddress2.MaxLength = 5;
			textBoxAddress2.Tag = "int_start_2?Configuration";
			this.Controls.Add(textBoxAddress2);

			// Address 3
			Siemens.Automation.UI.Controls.TextBox textBoxAddress3 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxAddress3.Location = new System.Drawing.Point(200, 84);
			textBoxAddress3.Size = new System.Drawing.Size(65, 18);
			textBoxAddress3.MaxLength = 5;
			textBoxAddress3.Tag = "int_start_3?Configuration";
			this.Controls.Add(textBoxAddress3);

			// Address 4
			Siemens.Automation.UI.Controls.TextBox textBoxAddress4 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxAddress4.Location = new System.Drawing.Point(200, 110);
			textBoxAddress4.Size = new System.Drawing.Size(65, 18);
			textBoxAddress4.MaxLength = 5;
			textBoxAddress4.Tag = "int_start_4?Configuration";
			this.Controls.Add(textBoxAddress4);

			// Address 5
			Siemens.Automation.UI.Controls.TextBox textBoxAddress5 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxAddress5.Location = new System.Drawing.Point(200, 136);
			textBoxAddress5.Size = new System.Drawing.Size(65, 18);
			textBoxAddress5.MaxLength = 5;
			textBoxAddress5.Tag = "int_start_5?Configuration";
			this.Controls.Add(textBoxAddress5);

			// Address 6
			Siemens.Automation.UI.Controls.TextBox textBoxAddress6 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxAddress6.Location = new System.Drawing.Point(200, 162);
			textBoxAddress6.Size = new System.Drawing.Size(65, 18);
			textBoxAddress6.MaxLength = 5;
			textBoxAddress6.Tag = "int_start_6?Configuration";
			this.Controls.Add(textBoxAddress6);

			// Address 7
			Siemens.Automation.UI.Controls.TextBox textBoxAddress7 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxAddress7.Location = new System.Drawing.Point(200, 188);
			textBoxAddress7.Size = new System.Drawing.Size(65, 18);
			textBoxAddress7.MaxLength = 5;
			textBoxAddress7.Tag = "int_start_7?Configuration";
			this.Controls.Add(textBoxAddress7);

			// Address 8
			Siemens.Automation.UI.Controls.TextBox textBoxAddress8 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxAddress8.Location = new System.Drawing.Point(200, 214);
			textBoxAddress8.Size = new System.Drawing.Size(65, 18);
			textBoxAddress8.MaxLength = 5;
			textBoxAddress8.Tag = "int_start_8?Configuration";
			this.Controls.Add(textBoxAddress8);

			// Length 1
			Siemens.Automation.UI.Controls.TextBox textBoxLength1 = new Siemens.Automation.UI.Controls.TextBox();
			// Length boxes sit at x 295, one column right of the start boxes.
			textBoxLength1.Location = new System.Drawing.Point(295, 32);
			textBoxLength1.Size = new System.Drawing.Size(65, 18);
			textBoxLength1.MaxLength = 5;
			// The Length column's boxes are tagged int_end_n, so the Tag names this column by
			// int_end and not by the header's length key.
			textBoxLength1.Tag = "int_end_1?Configuration";
			this.Controls.Add(textBoxLength1);

			// Length 2
			Siemens.Automation.UI.Controls.TextBox textBoxLength2 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxLength2.Location = new System.Drawing.Point(295, 58);
			textBoxLength2.Size = new System.Drawing.Size(65, 18);
			textBoxLength2.MaxLength = 5;
			textBoxLength2.Tag = "int_end_2?Configuration";
			this.Controls.Add(textBoxLength2);

			// Length 3
			Siemens.Automation.UI.Controls.TextBox textBoxLength3 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxLength3.Location = new System.Drawing.Point(295, 84);
			textBoxLength3.Size = new System.Drawing.Size(65, 18);
			textBoxLength3.MaxLength = 5;
			textBoxLength3.Tag = "int_end_3?Configuration";
			this.Controls.Add(textBoxLength3);

			// Length 4
			Siemens.Automation.UI.Controls.TextBox textBoxLength4 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxLength4.Location = new System.Drawing.Point(295, 110);
			textBoxLength4.Size = new System.Drawing.Size(65, 18);
			textBoxLength4.MaxLength = 5;
			textBoxLength4.Tag = "int_end_4?Configuration";
			this.Controls.Add(textBoxLength4);

			// Length 5
			Siemens.Automation.UI.Controls.TextBox textBoxLength5 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxLength5.Location = new System.Drawing.Point(295, 136);
			textBoxLength5.Size = new System.Drawing.Size(65, 18);
			textBoxLength5.MaxLength = 5;
			textBoxLength5.Tag = "int_end_5?Configuration";
			this.Controls.Add(textBoxLength5);

			// Length 6
			Siemens.Automation.UI.Controls.TextBox textBoxLength6 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxLength6.Location = new System.Drawing.Point(295, 162);
			textBoxLength6.Size = new System.Drawing.Size(65, 18);
			textBoxLength6.MaxLength = 5;
			textBoxLength6.Tag = "int_end_6?Configuration";
			this.Controls.Add(textBoxLength6);

			// Length 7
			Siemens.Automation.UI.Controls.TextBox textBoxLength7 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxLength7.Location = new System.Drawing.Point(295, 188);
			textBoxLength7.Size = new System.Drawing.Size(65, 18);
			textBoxLength7.MaxLength = 5;
			textBoxLength7.Tag = "int_end_7?Configuration";
			this.Controls.Add(textBoxLength7);

			// Length 8
			Siemens.Automation.UI.Controls.TextBox textBoxLength8 = new Siemens.Automation.UI.Controls.TextBox();
			// Row 8 of the Length column, at y 214 like every other row 8 control.
			textBoxLength8.Location = new System.Drawing.Point(295, 214);
			textBoxLength8.Size = new System.Drawing.Size(65, 18);
			textBoxLength8.MaxLength = 5;
			textBoxLength8.Tag = "int_end_8?Configuration";
			this.Controls.Add(textBoxLength8);

			// DB-No. 1
			Siemens.Automation.UI.Controls.TextBox textBoxDBNo1 = new Siemens.Automation.UI.Controls.TextBox();
			// DB-No. boxes at x 380 end at 445, inside the 460 right edge of their header.
			textBoxDBNo1.Location = new System.Drawing.Point(380, 32);
			textBoxDBNo1.Size = new System.Drawing.Size(65, 18);
			textBoxDBNo1.MaxLength = 5;
			// DB number boxes carry int_db_number_n Tags and have the same five-character limit as
			// the other text boxes.
			textBoxDBNo1.Tag = "int_db_number_1?Configuration";
			this.Controls.Add(textBoxDBNo1);

			// DB-No. 2
			Siemens.Automation.UI.Controls.TextBox textBoxDBNo2 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxDBNo2.Location = new System.Drawing.Point(380, 58);
			textBoxDBNo2.Size = new System.Drawing.Size(65, 18);
			textBoxDBNo2.MaxLength = 5;
			textBoxDBNo2.Tag = "int_db_number_2?Configuration";
			this.Controls.Add(textBoxDBNo2);

			// DB-No. 3
			Siemens.Automation.UI.Controls.TextBox textBoxDBNo3 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxDBNo3.Location = new System.Drawing.Point(380, 84);
			textBoxDBNo3.Size = new System.Drawing.Size(65, 18);
			textBoxDBNo3.MaxLength = 5;
			textBoxDBNo3.Tag = "int_db_number_3?Configuration";
			this.Controls.Add(textBoxDBNo3);

			// DB-No. 4
			Siemens.Automation.UI.Controls.TextBox textBoxDBNo4 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxDBNo4.Location = new System.Drawing.Point(380, 110);
			textBoxDBNo4.Size = new System.Drawing.Size(65, 18);
			textBoxDBNo4.MaxLength = 5;
			textBoxDBNo4.Tag = "int_db_number_4?Configuration";
			this.Controls.Add(textBoxDBNo4);

			// DB-No. 5
			Siemens.Automation.UI.Controls.TextBox textBoxDBNo5 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxDBNo5.Location = new System.Drawing.Point(380, 136);
			textBoxDBNo5.Size = new System.Drawing.Size(65, 18);
			textBoxDBNo5.MaxLength = 5;
			textBoxDBNo5.Tag = "int_db_number_5?Configuration";
			this.Controls.Add(textBoxDBNo5);

			// DB-No. 6
			Siemens.Automation.UI.Controls.TextBox textBoxDBNo6 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxDBNo6.Location = new System.Drawing.Point(380, 162);
			textBoxDBNo6.Size = new System.Drawing.Size(65, 18);
			textBoxDBNo6.MaxLength = 5;
			textBoxDBNo6.Tag = "int_db_number_6?Configuration";
			this.Controls.Add(textBoxDBNo6);

			// DB-No. 7
			Siemens.Automation.UI.Controls.TextBox textBoxDBNo7 = new Siemens.Automation.UI.Controls.TextBox();
			textBoxDBNo7.Location = new System.Drawing.Point(380, 188);
			textBoxDBNo7.Size = new System.Drawing.Size(65, 18);
			textBoxDBNo7.MaxLength = 5;
			textBoxDBNo7.Tag = "int_db_number_7?Configuration";
			this.Controls.Add(textBoxDBNo7);

			// DB-No. 8
			Siemens.Automation.UI.Controls.TextBox textBoxDBNo8 = new Siemens.Automation.UI.Controls.TextBox();
			// Final row of the DB-No. column; this box is the rightmost control in row 8.
			textBoxDBNo8.Location = new System.Drawing.Point(380, 214);
			textBoxDBNo8.Size = new System.Drawing.Size(65, 18);
			textBoxDBNo8.MaxLength = 5;
			textBoxDBNo8.Tag = "int_db_number_8?Configuration";
			// With this Add, all 44 controls are in place: four headers, eight row labels, eight
			// combo boxes and 24 text boxes.
			this.Controls.Add(textBoxDBNo8);
			// ResumeLayout(false) ends the suspension begun at the top without forcing an
			// immediate layout pass; SuspendLayout has to come before the Adds so the 44 additions
			// do not each trigger a layout.
			this.ResumeLayout(false);
		}

		#endregion

		#region IDisposable members

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed objects are released only when disposing is true, that is from Dispose() and
			// not from a finalizer, and only if a container exists.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base call runs in both cases, so the base class can release its own resources.
			base.Dispose(disposing);
		}

		#endregion
	}
}
