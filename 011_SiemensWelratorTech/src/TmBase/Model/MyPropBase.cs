/*
 * Builds UI properties of two kinds. MyPropBase forwards name, value, default, read-only state and
 * change events to a wrapped ITfProperty. MyVirtualProp computes its value from delegates and
 * re-raises value changes from other properties in the same context, looked up by name.
 * MyImageProp is a read-only virtual property that maps the current value of some source to a set
 * of state images loaded from resources. Each kind subscribes to its change sources in
 * OnRegisterChanged and unsubscribes in OnUnregisterChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.Framework;
using Util = Siemens.Welrator.Tech.Framework.Util;

namespace Siemens.Welrator.Tech.TmBase.Model
{
  internal abstract class MyPropBase : UIDependantProperty
  {
    /// <summary>
    /// When set, this replaces the wrapped property's name as the value reported by Name.
    /// </summary>
    protected string PseudoName;

    protected MyPropBase(ITfProperty tfProperty, ITfPropertyContainer context) : base(context) {
      TfProperty = tfProperty;
    }

    /// <summary>
    /// Goes through the Value setter, so nothing is written and no event fires if the value already
    /// equals the default.
    /// </summary>
    public void Reset() {
      Value = DefaultValue;
    }

    protected ITfProperty TfProperty { get; set; }

    public override string Name {
      get {
          return PseudoName ?? TfProperty.Name;
      }
    }

    public override object Value{
      get {
        return TfProperty.Value;
      }
      set {
        // object.Equals also handles null, so assigning 5 over 5, or null over null, causes no
        // write and raises no events.
        if (Equals(value, TfProperty.Value)) {
          return;
        }
        SetValue(value);
      }
    }

    /// <summary>
    /// Writes without comparing, then runs the OnValueChanged callback before raising a Changed
    /// event for all change types.
    /// </summary>
    public override void SetValue(object newValue) {
      TfProperty.Value = newValue;
      OnValueChanged?.Invoke();
      FireChanged(ChangeType.All);
    }

    protected override bool NativeReadOnly => TfProperty.ReadOnly;

    public override object DefaultValue => TfProperty.DefaultValue;

    protected override void OnRegisterChanged() {
      TfProperty.ValueChanged += TfPropertyOnValueChanged;
    }

    protected override void OnUnregisterChanged() {
      TfProperty.ValueChanged -= TfPropertyOnValueChanged;
    }

    private void TfPropertyOnValueChanged(object sender, EventArgs e) {
      FireChanged(ChangeType.All);
    }

    /// <summary>
    ///   Return true only if the underlying TFProperty is online.
    /// </summary>
    public override bool IsOnline {
      get {
        if (TfProperty == null) {
          return false;
        }
        // The property counts as online only if it provides IOnlineServiceProvider and that
        // provider reports online when asked with a null argument.
        var provider = Util.GetInterface(TfProperty, typeof(IOnlineServiceProvider)) as IOnlineServiceProvider;
        return provider != null && provider.IsOnline(null);
      }
    }

  }

  internal class MyVirtualProp<T> : UIDependantProperty
  {
    private readonly string m_Name;
    private readonly Func<T> m_GetValue;
    private readonly Action<object> m_SetValue;
    private readonly string[] m_PropNamesForRefresh;

    /// <summary>
    /// Passing no setter makes the property read-only. Each name in propNamesForRefresh must
    /// resolve through Context to a property whose changes drive refreshes.
    /// </summary>
    public MyVirtualProp(string name, ITfPropertyContainer context, Func<T> getValue, Action<object> setValue = null,
      params string[] propNamesForRefresh)
      : base(context) {
      m_GetValue = getValue;
      m_SetValue = setValue;
      m_PropNamesForRefresh = propNamesForRefresh;
      m_Name = name;
    }

    /// <summary>
    /// Lets the property be used directly where a T is expected by casting its computed value.
    /// </summary>
    public static implicit operator T(MyVirtualProp<T> val) {
      return (T)val.Value;
    }

    public override string Name => m_Name;

    public override object Value { get {
                                     return m_GetValue();
                                   }
      set {
        m_SetValue(value);
      }
    }

    public override void SetValue(object newValue) {
      Value = newValue;
    }

    protected override bool NativeReadOnly {
      get {
        return m_SetValue == null;
      }
    }

    public override Type Type {
      get {
        return typeof(T);
      }
    }

    public override object DefaultValue {
      get {
        return null;
      }
    }

    public override bool IsOnline {
      // Reports online if any refresh source is online, and false when no source names were given.
      get { return m_PropNamesForRefresh.Any(p => Context[p].IsOnline); }
    }

    protected override void OnRegisterChanged() {
      foreach (string p in m_PropNamesForRefresh) {
        Context[p].Changed += OnChanged;
      }
    }

    protected override void OnUnregisterChanged() {
      foreach (string p in m_PropNamesForRefresh) {
        Context[p].Changed -= OnChanged;
      }
    }

    private void OnChanged(object sender, PropertyChangedEventArgs args) {
      // Only changes that carry the Value flag are forwarded, and they are re-raised as Value
      // changes alone, so other change types from a source are ignored.
      if ((args.ChangeType & ChangeType.Value) != 0) {
        FireChanged(ChangeType.Value);
      }
    }
  }

  internal class MyImageProp : MyVirtualProp<Dictionary<PropertyValueKeys, System.Drawing.Image>>
  {
    /// <summary>
    /// The getter lambda calls CreateValueImageMap on each read of Value, so the resources are
    /// loaded again every time and not cached.
    /// </summary>
    public MyImageProp(string name, ITfPropertyContainer context, Func<object> getValue,
                       Dictionary<object, string> valueImageNameMap, Type resourceType, params string[] propNamesForRefresh)
      : base(name, context, () => GetImage(getValue, CreateValueImageMap(valueImageNameMap, resourceType)), null,
      propNamesForRefresh) {
    }

    private static Dictionary<PropertyValueKeys, System.Drawing.Image> GetImage(Func<object> valueGet,
      Dictionary<object, Dictionary<PropertyValueKeys, System.Drawing.Image>> valueImagePairs) {
      object x = valueGet();
      // A value with no entry in the map yields null, while a null value makes TryGetValue throw.
      return valueImagePairs.TryGetValue(x, out var image) ? image : null;
    }

    private static Dictionary<object, Dictionary<PropertyValueKeys, System.Drawing.Image>> CreateValueImageMap(Dictionary<object, string> valueImageMap, Type resourceType) {
      System.Resources.ResourceManager resMgr = new System.Resources.ResourceManager(resourceType);

      Dictionary<object, Dictionary<PropertyValueKeys, System.Drawing.Image>> propValueImagePairs =
        new Dictionary<object, Dictionary<PropertyValueKeys, System.Drawing.Image>>();

      foreach (var keyValuePair in valueImageMap) {
        Dictionary<PropertyValueKeys, System.Drawing.Image> singleValueImagePairs = new Dictionary<PropertyValueKeys, System.Drawing.Image>();

        // The generic image uses the resource under the plain name, or the one with the "Normal"
        // suffix if that fails. Each state image below falls back to this generic image, so with
        // "Weld" and no "WeldHover" resource, the online image is "Weld".
        var image = resMgr.GetObject(keyValuePair.Value) as System.Drawing.Image ??
                        resMgr.GetObject(keyValuePair.Value + "Normal") as System.Drawing.Image;
        singleValueImagePairs.Add(PropertyValueKeys.ImageGeneric,
                                  image);
        singleValueImagePairs.Add(PropertyValueKeys.ImageOnline,
                                  resMgr.GetObject(keyValuePair.Value + "Hover") as System.Drawing.Image ??
                                  image);
        singleValueImagePairs.Add(PropertyValueKeys.ImageOfflineEnabled,
                                  resMgr.GetObject(keyValuePair.Value + "Normal") as System.Drawing.Image ??
                                  image);
        singleValueImagePairs.Add(PropertyValueKeys.ImageOfflineDisabled,
                                  resMgr.GetObject(keyValuePair.Value + "Inactive") as System.Drawing.Image ??
                                  image);
        propValueImagePairs.Add(keyValuePair.Key, singleValueImagePairs);
      }
      return propValueImagePairs;
    }
  }
}
