/*
 * Walks a control tree and binds each control whose string tag names a public property of the
 * domain class to that property's value adapter. The value, enable and read-only state are shown
 * in the control, and the control's edits are written back. Controls that supply their own facade
 * factory are left to the facade instead. Show and Edit share the m_Updating flag, so control
 * events raised while a value is being shown do not write that value back. Unbind removes the
 * adapter subscriptions and releases the LED facades it recorded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.Framework.Common;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// Binds the controls of a view to the properties of a domain class by their tags: the tag
  /// names the property ("Ax.MaxVelocity?Configuration"); "name##value" binds a radio button to
  /// one value of the property. Shows value, enable and read-only state and writes edits back.
  /// </summary>
  public class TfpControlBinder
  {
    private const string c_ValueSeparator = "##";

    private readonly DomainClass m_DomainClass;
    /// <summary>
    /// Each adapter is stored with the exact lambda attached to it, because Unbind needs that same
    /// delegate instance to detach it.
    /// </summary>
    private readonly List<KeyValuePair<IPropertyAdapter, EventHandler<PropertyAdapterUpdateEventArgs>>> m_Subscriptions =
      new List<KeyValuePair<IPropertyAdapter, EventHandler<PropertyAdapterUpdateEventArgs>>>();
    private readonly List<LEDFacade> m_Facades = new List<LEDFacade>();
    /// <summary>
    /// True only while Show is writing into a control; both Show and Edit return at once while it
    /// is set.
    /// </summary>
    private bool m_Updating;

    public TfpControlBinder(DomainClass domainClass)
    {
      m_DomainClass = domainClass;
    }

    /// <summary>The number of controls bound to a property.</summary>
    public int BoundControls { get; private set; }

    /// <summary>Binds the control and all its children that carry a property name as tag.</summary>
    public void Bind(Control root)
    {
      // Descendants yields the root first, then its children depth-first, so the root's own tag is
      // bound too; an empty or non-string tag is skipped.
      foreach (Control control in Descendants(root))
      {
        if (control.Tag is string tag && tag.Length > 0)
        {
          BindControl(control, tag);
        }
      }
    }

    public void Unbind()
    {
      foreach (var subscription in m_Subscriptions)
      {
        subscription.Key.PropertyChanged -= subscription.Value;
      }
      m_Subscriptions.Clear();
      foreach (LEDFacade led in m_Facades)
      {
        led.Adapter = null;
      }
      m_Facades.Clear();
    }

    private void BindControl(Control control, string tag)
    {
      string name = tag;
      string expected = null;
      // Only the first "##" splits the tag: "Mode##Auto" gives name "Mode" and expected "Auto",
      // and "a##b##c" gives expected "b##c".
      int separator = tag.IndexOf(c_ValueSeparator, StringComparison.Ordinal);
      if (separator >= 0)
      {
        name = tag.Substring(0, separator);
        expected = tag.Substring(separator + c_ValueSeparator.Length);
      }
      ITfpProperty property = m_DomainClass.GetPublicProperty(name);
      // A tag that names no public property leaves the control unbound and uncounted.
      if (property == null)
      {
        return;
      }
      IPropertyAdapter adapter = property.GetPropertyAdapter(TfpPropertyAspect.Value);
      // Controls bound through a facade below are counted as well.
      BoundControls++;
      // A control with a facade factory of its own is bound by the facade it makes.
      var facadeFactory = (control as IServiceProvider)?.GetService(typeof(Siemens.Automation.UI.Controls.ICustomFacadeFactory)) as Siemens.Automation.UI.Controls.ICustomFacadeFactory;
      Siemens.Automation.UI.Controls.IControlFacade facade = facadeFactory?.ControlFacade(control, adapter);
      if (facade != null)
      {
        // Only LED facades are recorded, so only they are released by Unbind.
        if (facade is LEDFacade led)
        {
          led.Adapter = adapter;
          m_Facades.Add(led);
        }
        return;
      }
      // The control is filled once now and again on every PropertyChanged of the adapter.
      Show(control, property, adapter, expected);
      EventHandler<PropertyAdapterUpdateEventArgs> handler = (s, e) => Show(control, property, adapter, expected);
      adapter.PropertyChanged += handler;
      m_Subscriptions.Add(new KeyValuePair<IPropertyAdapter, EventHandler<PropertyAdapterUpdateEventArgs>>(adapter, handler));
      ListenToEdits(control, property, adapter, expected);
    }

    private void Show(Control control, ITfpProperty property, IPropertyAdapter adapter, string expected)
    {
      if (m_Updating)
      {
        return;
      }
      m_Updating = true;
      try
      {
        object value = adapter.PropertyValue;
        control.Enabled = adapter.Enable;
        if (control is TextBoxBase textBox)
        {
          textBox.ReadOnly = adapter.ReadOnly;
        }
        if (expected != null && control is RadioButton radio)
        {
          // The value is converted with the invariant culture and compared ignoring case, so the
          // value 2 checks a radio button tagged "Mode##2".
          radio.Checked = value != null && string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), expected, StringComparison.OrdinalIgnoreCase);
        }
        else if (control is CheckBox checkBox)
        {
          // A null or non-boolean value leaves the box unchecked.
          checkBox.Checked = value is bool b && b;
        }
        else if (control is ComboBox comboBox)
        {
          ShowItems(comboBox, property, value);
        }
        else if (value is MultiLanguageString text)
        {
          // A control with a writable MultiLanguageText property of that type also gets the
          // multilingual value, and its Text gets the current string.
          PropertyInfo multiLanguage = control.GetType().GetProperty("MultiLanguageText", typeof(MultiLanguageString));
          if (multiLanguage != null && multiLanguage.CanWrite)
          {
            multiLanguage.SetValue(control, text);
          }
          control.Text = text.ToString();
        }
        else if (value is Image image)
        {
          PropertyInfo imageProperty = control.GetType().GetProperty("Image", typeof(Image));
          if (imageProperty != null && imageProperty.CanWrite)
          {
            imageProperty.SetValue(control, image);
          }
        }
        else if (!(control is ButtonBase) && !(control is Label && value == null))
        {
          control.Text = Format(value);
        }
      }
      finally
      {
        // The flag is reset even when a setter throws, so later updates are not blocked.
        m_Updating = false;
      }
    }

    private static void ShowItems(ComboBox comboBox, ITfpProperty property, object value)
    {
      // Items are filled only while the combo box is empty, so repeated updates do not add them
      // twice.
      if (property.EnumerationData != null && comboBox.Items.Count == 0)
      {
        foreach (IEnumItem item in property.EnumerationData.Items)
        {
          comboBox.Items.Add(item);
        }
      }
      // An item matches on Equals or on the same string form, so an item value of 1 matches a
      // property value of "1".
      IEnumItem selected = comboBox.Items.OfType<IEnumItem>().FirstOrDefault(i => Equals(i.Value, value) || (i.Value != null && value != null && i.Value.ToString() == value.ToString()));
      if (selected != null)
      {
        comboBox.SelectedItem = selected;
      }
      else
      {
        comboBox.Text = Format(value);
      }
    }

    private void ListenToEdits(Control control, ITfpProperty property, IPropertyAdapter adapter, string expected)
    {
      if (expected != null && control is RadioButton radio)
      {
        // Unchecking raises CheckedChanged as well; only the newly checked button writes its
        // value, as a string.
        radio.CheckedChanged += (s, e) => Edit(() => { if (radio.Checked) { adapter.PropertyValue = expected; } });
      }
      else if (control is CheckBox checkBox)
      {
        checkBox.CheckedChanged += (s, e) => Edit(() => adapter.PropertyValue = checkBox.Checked);
      }
      else if (control is ComboBox comboBox)
      {
        comboBox.SelectedIndexChanged += (s, e) => Edit(() => { if (comboBox.SelectedItem is IEnumItem item) { adapter.PropertyValue = item.Value; } });
      }
      else if (control is ButtonBase)
      {
        // This also covers a radio button that has no "##" value: a click writes true.
        control.Click += (s, e) => Edit(() => adapter.PropertyValue = true);
      }
      else if (control is TextBoxBase || control is NumericUpDown)
      {
        // The raw text is written only after validation, when focus leaves the control, and never
        // while the adapter is read-only.
        control.Validated += (s, e) => Edit(() => { if (!adapter.ReadOnly) { adapter.PropertyValue = control.Text; } });
      }
    }

    private void Edit(Action edit)
    {
      if (m_Updating)
      {
        return;
      }
      try
      {
        // A FormatException or OverflowException from the setter is ignored, and the control keeps
        // the rejected text until the next Show; other exceptions propagate.
        edit();
      }
      catch (Exception e) when (e is FormatException || e is OverflowException)
      {
        // A text that is no value of the property's type is not taken over.
      }
    }

    private static string Format(object value)
    {
      return TfpProperty.Format(value);
    }

    private static IEnumerable<Control> Descendants(Control root)
    {
      yield return root;
      foreach (Control child in root.Controls)
      {
        foreach (Control descendant in Descendants(child))
        {
          yield return descendant;
        }
      }
    }
  }
}
