namespace Siemens.Welrator.Lang.Modbus.MB_PN_PARAM {
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using Siemens.Automation.Basics;
  using Siemens.Automation.UI.Controls;


  class DataAreas_Controll : Siemens.Automation.UI.Controls.UserControl {
    /// <summary> 
    /// Variable nécessaire au concepteur.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public DataAreas_Controll()
      : base() {

      base.SuspendLayout();

      this.AutoScaleMode = AutoScaleMode.None;
      this.AutoScroll = true;
      this.Name = "DataAreas_Controll";
      this.Size = new Size(600, 300);
      //
      // labelDataType
      //
      Type resourceType = typeof(Siemens.Welrator.Lang.Modbus.MB_PN_PARAM.Resource);
      Siemens.Automation.UI.Controls.Label labelDataType = new Siemens.Automation.UI.Controls.Label();
      labelDataType.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
      labelDataType.Location = new System.Drawing.Point(35, 10);
      labelDataType.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
      labelDataType.Size = new System.Drawing.Size(120, 18);
      labelDataType.Style = Siemens.Automation.UI.Controls.LabelStyle.Text;
      labelDataType.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("data_type", resourceType);

      base.Controls.Add(labelDataType);

      //
      // labelStart
      //
      Siemens.Automation.UI.Controls.Label labelStart = new Siemens.Automation.UI.Controls.Label();
      labelStart.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
      labelStart.Location = new System.Drawing.Point(200, 10);
      labelStart.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
      labelStart.Size = new System.Drawing.Size(150, 18);
      labelStart.Style = Siemens.Automation.UI.Controls.LabelStyle.Text;
      labelStart.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("start", resourceType);

      base.Controls.Add(labelStart);

      //
      // labelDbNo
      //
      Siemens.Automation.UI.Controls.Label labelDbNo = new Siemens.Automation.UI.Controls.Label();
      labelDbNo.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
      labelDbNo.Location = new System.Drawing.Point(380, 10);
      labelDbNo.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
      labelDbNo.Size = new System.Drawing.Size(80, 18);
      labelDbNo.Style = Siemens.Automation.UI.Controls.LabelStyle.Text;
      labelDbNo.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("db_no", resourceType);

      base.Controls.Add(labelDbNo);

      //
      // labelRow1
      //
      Siemens.Automation.UI.Controls.Label labelRow1 = new Siemens.Automation.UI.Controls.Label();
      labelRow1.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
      labelRow1.Location = new System.Drawing.Point(6, 32);
      labelRow1.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
      labelRow1.Size = new System.Drawing.Size(18, 18);
      labelRow1.Style = Siemens.Automation.UI.Controls.LabelStyle.Text;
      labelRow1.Text = "1";
      labelRow1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      base.Controls.Add(labelRow1);

      //
      // labelRow2
      //
      Siemens.Automation.UI.Controls.Label labelRow2 = new Siemens.Automation.UI.Controls.Label();
      labelRow2.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
      labelRow2.Location = new System.Drawing.Point(6, 58);
      labelRow2.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
      labelRow2.Size = new System.Drawing.Size(18, 18);
      labelRow2.Style = Siemens.Automation.UI.Controls.LabelStyle.Text;
      labelRow2.Text = "2";
      labelRow2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      base.Controls.Add(labelRow2);

      //
      // labelRow3
      //
      Siemens.Automation.UI.Controls.Label labelRow3 = new Siemens.Automation.UI.Controls.Label();
      labelRow3.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
      labelRow3.Location = new System.Drawing.Point(6, 84);
      labelRow3.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
      labelRow3.Size = new System.Drawing.Size(18, 18);
      labelRow3.Style = Siemens.Automation.UI.Controls.LabelStyle.Text;
      labelRow3.Text = "3";
      labelRow3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      base.Controls.Add(labelRow3);

      //
      // labelRow4
      //
      Siemens.Automation.UI.Controls.Label labelRow4 = new Siemens.Automation.UI.Controls.Label();
      labelRow4.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
      labelRow4.Location = new System.Drawing.Point(6, 110);
      labelRow4.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
      labelRow4.Size = new System.Drawing.Size(18, 18);
      labelRow4.Style = Siemens.Automation.UI.Controls.LabelStyle.Text;
      labelRow4.Text = "4";
      labelRow4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      base.Controls.Add(labelRow4);

      //
      // labelRow5
      //
      Siemens.Automation.UI.Controls.Label labelRow5 = new Siemens.Automation.UI.Controls.Label();
      labelRow5.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
      labelRow5.Location = new System.Drawing.Point(6, 136);
      labelRow5.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
      labelRow5.Size = new System.Drawing.Size(18, 18);
      labelRow5.Style = Siemens.Automation.UI.Controls.LabelStyle.Text;
      labelRow5.Text = "5";
      labelRow5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      base.Controls.Add(labelRow5);

      //
      // labelRow6
      //
      Siemens.Automation.UI.Controls.Label labelRow6 = new Siemens.Automation.UI.Controls.Label();
      labelRow6.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
      labelRow6.Location = new System.Drawing.Point(6, 162);
      labelRow6.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
      labelRow6.Size = new System.Drawing.Size(18, 18);
      labelRow6.Style = Siemens.Automation.UI.Controls.LabelStyle.Text;
      labelRow6.Text = "6";
      labelRow6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      base.Controls.Add(labelRow6);

      //
      // labelRow7
      //
      Siemens.Automation.UI.Controls.Label labelRow7 = new Siemens.Automation.UI.Controls.Label();
      labelRow7.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
      labelRow7.Location = new System.Drawing.Point(6, 188);
      labelRow7.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
      labelRow7.Size = new System.Drawing.Size(18, 18);
      labelRow7.Style = Siemens.Automation.UI.Controls.LabelStyle.Text;
      labelRow7.Text = "7";
      labelRow7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      base.Controls.Add(labelRow7);

      //
      // labelRow8
      //
      Siemens.Automation.UI.Controls.Label labelRow8 = new Siemens.Automation.UI.Controls.Label();
      labelRow8.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Double;
      labelRow8.Location = new System.Drawing.Point(6, 214);
      labelRow8.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
      labelRow8.Size = new System.Drawing.Size(18, 18);
      labelRow8.Style = Siemens.Automation.UI.Controls.LabelStyle.Text;
      labelRow8.Text = "8";
      labelRow8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      base.Controls.Add(labelRow8);

      //
      // comboBoxDataType1
      //
      Siemens.Automation.UI.Controls.ComboBox comboBoxDataType1 = new Siemens.Automation.UI.Controls.ComboBox();
      comboBoxDataType1.Location = new System.Drawing.Point(35, 32);
      comboBoxDataType1.Size = new System.Drawing.Size(120, 18);
      comboBoxDataType1.Tag = "OperatingMode_1?Configuration";
      comboBoxDataType1.Name = "Data type 1";

      base.Controls.Add(comboBoxDataType1);

      //
      // comboBoxDataType2
      //
      Siemens.Automation.UI.Controls.ComboBox comboBoxDataType2 = new Siemens.Automation.UI.Controls.ComboBox();
      comboBoxDataType2.Location = new System.Drawing.Point(35, 58);
      comboBoxDataType2.Size = new System.Drawing.Size(120, 18);
      comboBoxDataType2.Tag = "OperatingMode_2?Configuration";
      comboBoxDataType2.Name = "Data type 2";

      base.Controls.Add(comboBoxDataType2);

      //
      // comboBoxDataType3
      //
      Siemens.Automation.UI.Controls.ComboBox comboBoxDataType3 = new Siemens.Automation.UI.Controls.ComboBox();
      comboBoxDataType3.Location = new System.Drawing.Point(35, 84);
      comboBoxDataType3.Size = new System.Drawing.Size(120, 18);
      comboBoxDataType3.Tag = "OperatingMode_3?Configuration";
      comboBoxDataType3.Name = "Data type 3";

      base.Controls.Add(comboBoxDataType3);

      //
      // comboBoxDataType4
      //
      Siemens.Automation.UI.Controls.ComboBox comboBoxDataType4 = new Siemens.Automation.UI.Controls.ComboBox();
      comboBoxDataType4.Location = new System.Drawing.Point(35, 110);
      comboBoxDataType4.Size = new System.Drawing.Size(120, 18);
      comboBoxDataType4.Tag = "OperatingMode_4?Configuration";
      comboBoxDataType4.Name = "Data type 4";

      base.Controls.Add(comboBoxDataType4);

      //
      // comboBoxDataType5
      //
      Siemens.Automation.UI.Controls.ComboBox comboBoxDataType5 = new Siemens.Automation.UI.Controls.ComboBox();
      comboBoxDataType5.Location = new System.Drawing.Point(35, 136);
      comboBoxDataType5.Size = new System.Drawing.Size(120, 18);
      comboBoxDataType5.Tag = "OperatingMode_5?Configuration";
      comboBoxDataType5.Name = "Data type 5";

      base.Controls.Add(comboBoxDataType5);

      //
      // comboBoxDataType6
      //
      Siemens.Automation.UI.Controls.ComboBox comboBoxDataType6 = new Siemens.Automation.UI.Controls.ComboBox();
      comboBoxDataType6.Location = new System.Drawing.Point(35, 162);
      comboBoxDataType6.Size = new System.Drawing.Size(120, 18);
      comboBoxDataType6.Tag = "OperatingMode_6?Configuration";
      comboBoxDataType6.Name = "Data type 6";

      base.Controls.Add(comboBoxDataType6);

      //
      // comboBoxDataType7
      //
      Siemens.Automation.UI.Controls.ComboBox comboBoxDataType7 = new Siemens.Automation.UI.Controls.ComboBox();
      comboBoxDataType7.Location = new System.Drawing.Point(35, 188);
      comboBoxDataType7.Size = new System.Drawing.Size(120, 18);
      comboBoxDataType7.Tag = "OperatingMode_7?Configuration";
      comboBoxDataType7.Name = "Data type 7";

      base.Controls.Add(comboBoxDataType7);

      //
      // comboBoxDataType8
      //
      Siemens.Automation.UI.Controls.ComboBox comboBoxDataType8 = new Siemens.Automation.UI.Controls.ComboBox();
      comboBoxDataType8.Location = new System.Drawing.Point(35, 214);
      comboBoxDataType8.Size = new System.Drawing.Size(120, 18);
      comboBoxDataType8.Tag = "OperatingMode_8?Configuration";
      comboBoxDataType8.Name = "Data type 8";

      base.Controls.Add(comboBoxDataType8);

      //
      // textBoxStart1
      //
      Siemens.Automation.UI.Controls.TextBox textBoxStart1 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxStart1.Location = new System.Drawing.Point(200, 32);
      textBoxStart1.Size = new System.Drawing.Size(65, 18);
      textBoxStart1.MaxLength = 5;
      textBoxStart1.Tag = "int_start_1?Configuration";

      base.Controls.Add(textBoxStart1);

      //
      // textBoxStart2
      //
      Siemens.Automation.UI.Controls.TextBox textBoxStart2 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxStart2.Location = new System.Drawing.Point(200, 58);
      textBoxStart2.Size = new System.Drawing.Size(65, 18);
      textBoxStart2.MaxLength = 5;
      textBoxStart2.Tag = "int_start_2?Configuration";

      base.Controls.Add(textBoxStart2);

      //
      // textBoxStart3
      //
      Siemens.Automation.UI.Controls.TextBox textBoxStart3 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxStart3.Location = new System.Drawing.Point(200, 84);
      textBoxStart3.Size = new System.Drawing.Size(65, 18);
      textBoxStart3.MaxLength = 5;
      textBoxStart3.Tag = "int_start_3?Configuration";

      base.Controls.Add(textBoxStart3);

      //
      // textBoxStart4
      //
      Siemens.Automation.UI.Controls.TextBox textBoxStart4 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxStart4.Location = new System.Drawing.Point(200, 110);
      textBoxStart4.Size = new System.Drawing.Size(65, 18);
      textBoxStart4.MaxLength = 5;
      textBoxStart4.Tag = "int_start_4?Configuration";

      base.Controls.Add(textBoxStart4);

      //
      // textBoxStart5
      //
      Siemens.Automation.UI.Controls.TextBox textBoxStart5 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxStart5.Location = new System.Drawing.Point(200, 136);
      textBoxStart5.Size = new System.Drawing.Size(65, 18);
      textBoxStart5.MaxLength = 5;
      textBoxStart5.Tag = "int_start_5?Configuration";

      base.Controls.Add(textBoxStart5);

      //
      // textBoxStart6
      //
      Siemens.Automation.UI.Controls.TextBox textBoxStart6 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxStart6.Location = new System.Drawing.Point(200, 162);
      textBoxStart6.Size = new System.Drawing.Size(65, 18);
      textBoxStart6.MaxLength = 5;
      textBoxStart6.Tag = "int_start_6?Configuration";

      base.Controls.Add(textBoxStart6);

      //
      // textBoxStart7
      //
      Siemens.Automation.UI.Controls.TextBox textBoxStart7 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxStart7.Location = new System.Drawing.Point(200, 188);
      textBoxStart7.Size = new System.Drawing.Size(65, 18);
      textBoxStart7.MaxLength = 5;
      textBoxStart7.Tag = "int_start_7?Configuration";

      base.Controls.Add(textBoxStart7);

      //
      // textBoxStart8
      //
      Siemens.Automation.UI.Controls.TextBox textBoxStart8 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxStart8.Location = new System.Drawing.Point(200, 214);
      textBoxStart8.Size = new System.Drawing.Size(65, 18);
      textBoxStart8.MaxLength = 5;
      textBoxStart8.Tag = "int_start_8?Configuration";

      base.Controls.Add(textBoxStart8);

      //
      // textBoxEnd1
      //
      Siemens.Automation.UI.Controls.TextBox textBoxEnd1 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxEnd1.Location = new System.Drawing.Point(295, 32);
      textBoxEnd1.Size = new System.Drawing.Size(65, 18);
      textBoxEnd1.MaxLength = 5;
      textBoxEnd1.Tag = "int_end_1?Configuration";

      base.Controls.Add(textBoxEnd1);

      //
      // textBoxEnd2
      //
      Siemens.Automation.UI.Controls.TextBox textBoxEnd2 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxEnd2.Location = new System.Drawing.Point(295, 58);
      textBoxEnd2.Size = new System.Drawing.Size(65, 18);
      textBoxEnd2.MaxLength = 5;
      textBoxEnd2.Tag = "int_end_2?Configuration";

      base.Controls.Add(textBoxEnd2);

      //
      // textBoxEnd3
      //
      Siemens.Automation.UI.Controls.TextBox textBoxEnd3 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxEnd3.Location = new System.Drawing.Point(295, 84);
      textBoxEnd3.Size = new System.Drawing.Size(65, 18);
      textBoxEnd3.MaxLength = 5;
      textBoxEnd3.Tag = "int_end_3?Configuration";

      base.Controls.Add(textBoxEnd3);

      //
      // textBoxEnd4
      //
      Siemens.Automation.UI.Controls.TextBox textBoxEnd4 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxEnd4.Location = new System.Drawing.Point(295, 110);
      textBoxEnd4.Size = new System.Drawing.Size(65, 18);
      textBoxEnd4.MaxLength = 5;
      textBoxEnd4.Tag = "int_end_4?Configuration";

      base.Controls.Add(textBoxEnd4);

      //
      // textBoxEnd5
      //
      Siemens.Automation.UI.Controls.TextBox textBoxEnd5 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxEnd5.Location = new System.Drawing.Point(295, 136);
      textBoxEnd5.Size = new System.Drawing.Size(65, 18);
      textBoxEnd5.MaxLength = 5;
      textBoxEnd5.Tag = "int_end_5?Configuration";

      base.Controls.Add(textBoxEnd5);

      //
      // textBoxEnd6
      //
      Siemens.Automation.UI.Controls.TextBox textBoxEnd6 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxEnd6.Location = new System.Drawing.Point(295, 162);
      textBoxEnd6.Size = new System.Drawing.Size(65, 18);
      textBoxEnd6.MaxLength = 5;
      textBoxEnd6.Tag = "int_end_6?Configuration";

      base.Controls.Add(textBoxEnd6);

      //
      // textBoxEnd7
      //
      Siemens.Automation.UI.Controls.TextBox textBoxEnd7 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxEnd7.Location = new System.Drawing.Point(295, 188);
      textBoxEnd7.Size = new System.Drawing.Size(65, 18);
      textBoxEnd7.MaxLength = 5;
      textBoxEnd7.Tag = "int_end_7?Configuration";

      base.Controls.Add(textBoxEnd7);

      //
      // textBoxEnd8
      //
      Siemens.Automation.UI.Controls.TextBox textBoxEnd8 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxEnd8.Location = new System.Drawing.Point(295, 214);
      textBoxEnd8.Size = new System.Drawing.Size(65, 18);
      textBoxEnd8.MaxLength = 5;
      textBoxEnd8.Tag = "int_end_8?Configuration";

      base.Controls.Add(textBoxEnd8);

      //
      // textBoxDbNumber1
      //
      Siemens.Automation.UI.Controls.TextBox textBoxDbNumber1 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxDbNumber1.Location = new System.Drawing.Point(380, 32);
      textBoxDbNumber1.Size = new System.Drawing.Size(65, 18);
      textBoxDbNumber1.MaxLength = 5;
      textBoxDbNumber1.Tag = "int_db_number_1?Configuration";

      base.Controls.Add(textBoxDbNumber1);

      //
      // textBoxDbNumber2
      //
      Siemens.Automation.UI.Controls.TextBox textBoxDbNumber2 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxDbNumber2.Location = new System.Drawing.Point(380, 58);
      textBoxDbNumber2.Size = new System.Drawing.Size(65, 18);
      textBoxDbNumber2.MaxLength = 5;
      textBoxDbNumber2.Tag = "int_db_number_2?Configuration";

      base.Controls.Add(textBoxDbNumber2);

      //
      // textBoxDbNumber3
      //
      Siemens.Automation.UI.Controls.TextBox textBoxDbNumber3 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxDbNumber3.Location = new System.Drawing.Point(380, 84);
      textBoxDbNumber3.Size = new System.Drawing.Size(65, 18);
      textBoxDbNumber3.MaxLength = 5;
      textBoxDbNumber3.Tag = "int_db_number_3?Configuration";

      base.Controls.Add(textBoxDbNumber3);

      //
      // textBoxDbNumber4
      //
      Siemens.Automation.UI.Controls.TextBox textBoxDbNumber4 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxDbNumber4.Location = new System.Drawing.Point(380, 110);
      textBoxDbNumber4.Size = new System.Drawing.Size(65, 18);
      textBoxDbNumber4.MaxLength = 5;
      textBoxDbNumber4.Tag = "int_db_number_4?Configuration";

      base.Controls.Add(textBoxDbNumber4);

      //
      // textBoxDbNumber5
      //
      Siemens.Automation.UI.Controls.TextBox textBoxDbNumber5 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxDbNumber5.Location = new System.Drawing.Point(380, 136);
      textBoxDbNumber5.Size = new System.Drawing.Size(65, 18);
      textBoxDbNumber5.MaxLength = 5;
      textBoxDbNumber5.Tag = "int_db_number_5?Configuration";

      base.Controls.Add(textBoxDbNumber5);

      //
      // textBoxDbNumber6
      //
      Siemens.Automation.UI.Controls.TextBox textBoxDbNumber6 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxDbNumber6.Location = new System.Drawing.Point(380, 162);
      textBoxDbNumber6.Size = new System.Drawing.Size(65, 18);
      textBoxDbNumber6.MaxLength = 5;
      textBoxDbNumber6.Tag = "int_db_number_6?Configuration";

      base.Controls.Add(textBoxDbNumber6);

      //
      // textBoxDbNumber7
      //
      Siemens.Automation.UI.Controls.TextBox textBoxDbNumber7 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxDbNumber7.Location = new System.Drawing.Point(380, 188);
      textBoxDbNumber7.Size = new System.Drawing.Size(65, 18);
      textBoxDbNumber7.MaxLength = 5;
      textBoxDbNumber7.Tag = "int_db_number_7?Configuration";

      base.Controls.Add(textBoxDbNumber7);

      //
      // textBoxDbNumber8
      //
      Siemens.Automation.UI.Controls.TextBox textBoxDbNumber8 = new Siemens.Automation.UI.Controls.TextBox();
      textBoxDbNumber8.Location = new System.Drawing.Point(380, 214);
      textBoxDbNumber8.Size = new System.Drawing.Size(65, 18);
      textBoxDbNumber8.MaxLength = 5;
      textBoxDbNumber8.Tag = "int_db_number_8?Configuration";

      base.Controls.Add(textBoxDbNumber8);

      base.ResumeLayout(false);
 
    }



    #region Code généré par le Concepteur de composants

    /// <summary> 
    /// Nettoyage des ressources utilisées.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

  }
}
