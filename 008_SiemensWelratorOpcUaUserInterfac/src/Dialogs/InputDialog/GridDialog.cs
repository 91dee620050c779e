/*
 * Builds a fixed-size dialog that shows a GridControl for one data node above a pair of Change and
 * Cancel buttons. The constructor stores the view, working context and node before calling
 * InitializeComponent, because the grid control is created from those fields there. Change closes
 * with DialogResult.OK and Cancel closes with DialogResult.Cancel. NewNodeName reads its value
 * from the grid control.
 */
using System;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Resources;
using Button = Siemens.Automation.UI.Controls.Button;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog
{
  internal class GridDialog : DialogWindow
  {
    private readonly IWorkingContext m_WorkingContext;
    private readonly IDataNode m_DataNode;
    private IView m_View;
    private const string s_ChangeButton = "editDialog_ChangButton";
    private const string s_CancelButton = "editDialog_CancelButton";
    private const string s_Header = "editDialog_Header";
    private Button m_ChangeButton;
    private Button m_CancelButton;
    private TableLayoutPanel m_ButtonPanel;
    private GridControl m_GridControl;

    private const int s_Width = 800;
    private const int s_Height = 112;
    private const int s_ButtonWidth = 73;
    private const int s_ButtonHeight = 21;

    public GridDialog(IView view, IWorkingContext workingContext, IDataNode node)
    {
      m_DataNode = node;
      m_WorkingContext = workingContext;
      m_View = view;
      InitializeComponent();
    }

    /// <summary>
    /// The dialog keeps no copy of this value, so each read returns whatever the grid control holds
    /// at that moment.
    /// </summary>
    public string NewNodeName => m_GridControl?.NewNodename;

    /// <summary>
    /// Layout is suspended while the controls are built, and ResumeLayout(false) does not force an
    /// immediate layout pass. MinimumSize and MaximumSize are both set to Size, which pins the
    /// window at 800 by 112 pixels. AcceptButton and CancelButton make Enter and Escape click the
    /// Change and Cancel buttons.
    /// </summary>
    private void InitializeComponent()
    {
      SuspendLayout();

      m_ChangeButton = new Button();
      m_ChangeButton.Location = new System.Drawing.Point(384, 12);
      m_ChangeButton.Size = new System.Drawing.Size(s_ButtonWidth, s_ButtonHeight);
      m_ChangeButton.Name = nameof(m_ChangeButton);
      m_ChangeButton.Text = new MultiLanguageString(s_ChangeButton, typeof(ClientEditor)).ToString();
      m_ChangeButton.MultiLanguageText = new MultiLanguageString(s_ChangeButton, typeof(ClientEditor));
      m_ChangeButton.BackColor = System.Drawing.Color.SpringGreen;
      m_ChangeButton.UseVisualStyleBackColor = true;
      m_ChangeButton.Click += ChangeButton_Click;

      m_CancelButton = new Button();
      m_CancelButton.Location = new System.Drawing.Point(464, 12);
      m_CancelButton.Name = nameof(m_CancelButton);
      m_CancelButton.Text = new MultiLanguageString(s_CancelButton, typeof(ClientEditor)).ToString();
      m_CancelButton.MultiLanguageText = (MultiLanguageString) new MultiLanguageString(s_CancelButton, typeof(ClientEditor)).ToString();
      m_CancelButton.Size = new System.Drawing.Size(s_ButtonWidth, s_ButtonHeight);
      m_CancelButton.UseVisualStyleBackColor = true;
      m_CancelButton.Click += CancelButton_Click;

      m_ButtonPanel = CreateButtonPanelLayout(m_ChangeButton, m_CancelButton);
      m_ButtonPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      m_ButtonPanel.BackColor = System.Drawing.Color.FromArgb(unchecked((int) 178), unchecked((int) 178), unchecked((int) 178));
      m_ButtonPanel.Dock = DockStyle.Fill;

      m_GridControl = new GridControl(m_View, m_WorkingContext, m_DataNode);
      m_GridControl.Dock = DockStyle.Fill;

      Text = new MultiLanguageString(s_Header, typeof(ClientEditor)).ToString();
      FormBorderStyle = FormBorderStyle.FixedSingle;
      Width = s_Width;
      Height = s_Height;
      ShowCloseButton = true;
      AcceptButton = m_ChangeButton;
      CancelButton = m_CancelButton;
      StartPosition = FormStartPosition.CenterParent;
      MinimumSize = Size;
      MaximumSize = Size;
      SizeGripStyle = SizeGripStyle.Hide;

      var mainLayout = CreateTableLayout(m_GridControl, m_ButtonPanel);
      mainLayout.Dock = DockStyle.Fill;
      Controls.Add(mainLayout);
      ResumeLayout(false);
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void ChangeButton_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// Places the grid above the button panel in a single full-width column. The rows are fixed at
    /// 45 and 60 pixels.
    /// </summary>
    private static TableLayoutPanel CreateTableLayout(Control upperControl, Control bottomControl)
    {
      return new TableLayoutPanel()
             {
               ColumnCount = 1,
               ColumnStyles = { new ColumnStyle(SizeType.Percent, 100f), },
               Controls = { { upperControl, 0, 0 }, { bottomControl, 0, 1 } },
               Location = new System.Drawing.Point(0, 0),
               Name = "tableLayoutPanel",
               RowCount = 2,
               RowStyles = { new RowStyle(SizeType.Absolute, 45f), new RowStyle(SizeType.Absolute, 60f) },
               Size = new System.Drawing.Size(790, 100),
               TabIndex = 0,
               BackColor = System.Drawing.Color.FromArgb(unchecked((int) 178), unchecked((int) 178), unchecked((int) 178))
             };
    }

    /// <summary>
    /// The first column takes the 100 percent share, so it fills whatever width the fixed 74, 20,
    /// 74 and 20 pixel columns leave. This pushes the buttons in columns 1 and 3 to the right edge.
    /// For a 790-pixel-wide panel, the filler column gets 790 - 188 = 602 pixels.
    /// </summary>
    private static TableLayoutPanel CreateButtonPanelLayout(Control changeButton, Control cancelButton)
    {
      return new TableLayoutPanel()
             {
               ColumnCount = 5,
               ColumnStyles =
               {
                 new ColumnStyle(SizeType.Percent, 100f),
                 new ColumnStyle(SizeType.Absolute, 74f),
                 new ColumnStyle(SizeType.Absolute, 20f),
                 new ColumnStyle(SizeType.Absolute, 74f),
                 new ColumnStyle(SizeType.Absolute, 20f)
               },
               Controls = { { changeButton, 1, 0 }, { cancelButton, 3, 0 } },
               Location = new System.Drawing.Point(0, 0),
               Name = nameof(m_ButtonPanel),
               RowCount = 1,
               RowStyles = { new RowStyle(SizeType.Percent, 100f) },
               Size = new System.Drawing.Size(428, 22),
               TabIndex = 0,
               BackColor = System.Drawing.Color.FromArgb(unchecked((int) 178), unchecked((int) 178), unchecked((int) 178))
             };
    }
  }
}
