/*
 * Drives a boolean property from a button: pressing the mouse writes true and releasing it writes
 * false, each only while the property is enabled and not read-only. The handlers are attached in
 * the constructor and removed by Dispose.
 */
using System;
using System.Windows.Forms;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Tech.Framework.Facades
{
  /// <summary>
  /// Binds a boolean property to a push button: true while the button is held down, false when it
  /// is released.
  /// </summary>
  public class PushButtonFacade<TButton> : IDisposable, IControlFacade where TButton : Control
  {
    private readonly TButton m_Button;
    private readonly ITfpProperty m_Property;

    public PushButtonFacade(Control button, ITfpProperty property)
    {
      // The cast throws when the control is not a TButton.
      m_Button = (TButton)button;
      m_Property = property;
      m_Button.MouseDown += OnMouseDown;
      m_Button.MouseUp += OnMouseUp;
    }

    private void OnMouseDown(object sender, MouseEventArgs e)
    {
      if (m_Property.Enable && !m_Property.ReadOnly)
      {
        m_Property.Value = true;
      }
    }

    private void OnMouseUp(object sender, MouseEventArgs e)
    {
      // A release while the property is disabled or read-only leaves the value unchanged.
      if (m_Property.Enable && !m_Property.ReadOnly)
      {
        m_Property.Value = false;
      }
    }

    public void Dispose()
    {
      m_Button.MouseDown -= OnMouseDown;
      m_Button.MouseUp -= OnMouseUp;
    }

    public string Tag
    {
      // A tag that is not a string reads as null.
      get { return m_Button.Tag as string; }
      set { m_Button.Tag = value; }
    }
  }
}
