// Part of the stand-in for the host framework.
using Siemens.Welrator.Lang.Model.Idents;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.Basics;
using System.Collections.Specialized;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.PlcLanguages.TagService;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Lang.Common.Interfaces;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.HwConfiguration.Connections._Interfaces;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Acf;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Welrator.Evvaza.Tool.Installation.Util.Templates;
using Siemens.Automation.UI.Theming;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.FrameApplication.SessionMemory;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.ObjectPicker;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.DomainServices.Interfaces.Xml.Ddt;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.DomainServices.DomainGrid;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.CommonServices.SettingsService;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Browsing;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Collections;
using Siemens.Welrator.HwConfiguration.Common.Constants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.Basics
{
    /// <summary>Values kept by unique name, in the order they were added (e.g. the arguments of a command).</summary>
    public class NameObjectCollection : Dictionary<string, object>, IDictionary<string, object>
    {
        public NameObjectCollection() : base(StringComparer.Ordinal)
        {
        }

        public NameObjectCollection(int capacity) : base(capacity, StringComparer.Ordinal)
        {
        }

        public NameObjectCollection(IDictionary<string, object> values) : base(values, StringComparer.Ordinal)
        {
        }

        public NameObjectCollection(System.Collections.IDictionary values, bool isReadOnly) : this()
        {
            foreach (System.Collections.DictionaryEntry entry in values)
            {
                Add((string)entry.Key, entry.Value);
            }
            IsReadOnly = isReadOnly;
        }

        public bool IsReadOnly { get; }

        public IList<string> AllKeys => Keys.ToList().AsReadOnly();

        public IList<object> AllValues => Values.ToList();

        public new object this[string name]
        {
            get { return name != null && base.TryGetValue(name, out object value) ? value : null; }
            set { base[name] = value; }
        }

        public new void Add(string name, object value)
        {
            if (IsReadOnly)
            {
                throw new NotSupportedException("The collection is read-only.");
            }
            base.Add(name, value);
        }

        /// <summary>The value of the given name as T; false when there is none or it is no T.</summary>
        public bool TryGetValue<T>(string name, out T value)
        {
            object found;
            if (name != null && base.TryGetValue(name, out found) && found is T)
            {
                value = (T)found;
                return true;
            }
            value = default(T);
            return false;
        }
    }
}
