// Part of the stand-in for the host framework.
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
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.Basics
{
    /// <summary>Values kept by unique name, in the order they were added.</summary>
    public class NameObjectCollection
    {
        private readonly List<string> m_Keys = new List<string>();
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public NameObjectCollection()
        {
        }

        public NameObjectCollection(System.Collections.IDictionary values, bool isReadOnly)
        {
            foreach (System.Collections.DictionaryEntry entry in values)
            {
                Add((string)entry.Key, entry.Value);
            }
            IsReadOnly = isReadOnly;
        }

        public bool IsReadOnly { get; }

        public IList<string> AllKeys => m_Keys.AsReadOnly();

        public IList<object> AllValues => m_Keys.Select(k => m_Values[k]).ToList();

        public object this[string name] => name != null && m_Values.TryGetValue(name, out object value) ? value : null;

        public void Add(string name, object value)
        {
            if (IsReadOnly)
            {
                throw new NotSupportedException("The collection is read-only.");
            }
            m_Keys.Add(name);
            m_Values.Add(name, value);
        }

        public void Clear()
        {
            m_Keys.Clear();
            m_Values.Clear();
        }

        public dynamic Add(params object[] args) => null;

        public bool Count { get; set; }

        public virtual bool TryGetValue(object p0, out dynamic p1) { p1 = default; return default(bool); }
    }
}
