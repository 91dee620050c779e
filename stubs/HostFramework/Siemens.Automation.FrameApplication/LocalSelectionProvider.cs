// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.CommonServices.SettingsService;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.DomainGrid;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.DomainServices.Interfaces.Xml.Ddt;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.ObjectPicker;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.SessionMemory;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.Evvaza.Tool.Installation.Util.Templates;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Welrator.HwConfiguration.Basics.Acf;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;
using Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using Siemens.Welrator.HwConfiguration.Connections._Interfaces;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Lang.Common.Interfaces;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.TagService;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System;
using System.Linq;
using System.Collections;
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.FrameApplication
{
    public class LocalSelectionProvider : ILocalSelectionProvider, IEnumerable
    {

        public object Anchor { get; private set; }

        public object Primary { get; private set; }

        public object[] Selection { get; private set; } = new object[0];

        public void SetSelection(object anchor, object primary, object[] selection)
        {
            Anchor = anchor;
            Primary = primary;
            Selection = selection ?? new object[0];
        }

        public ICollection GetSelectedComponents() => m_Selected;

        public object PrimarySelection { get; set; }

        public event EventHandler SelectionChanged;

        private ICollection m_Selected = new ArrayList();

        public object Source { get; private set; }

        public void SetSelection(object source, object primarySelection, ICollection selectedComponents)
        {
            Source = source;
            PrimarySelection = primarySelection;
            m_Selected = selectedComponents ?? new ArrayList();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public Siemens.Automation.CommonServices.IDomainSelectionProvider DomainSelection => null;

        /// <summary>The object worked on: the source of the last selection.</summary>
        public object WorkedOnObject => Source;

        public int SelectionCount => m_Selected.Count;

        public bool IsPrimaryBasedMultiSelection { get; private set; }

        public event EventHandler SelectionChanging;

        public event EventHandler DelayedSelectionChanged;

        public bool GetComponentSelected(object component) => m_Selected.Cast<object>().Contains(component);

        public bool IsTypeSelected(Type type) => m_Selected.Cast<object>().Any(type.IsInstanceOfType);

        public void SetSelection(object primarySelection, object workedOnObject, ICollection selectedComponents, bool isPrimaryBasedMultiSelection)
        {
            SelectionChanging?.Invoke(this, EventArgs.Empty);
            IsPrimaryBasedMultiSelection = isPrimaryBasedMultiSelection;
            SetSelection(workedOnObject, primarySelection, selectedComponents);
            DelayedSelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetSelectedComponents(ICollection components) => SetSelection(Source, null, components);

        public void SetSelectedComponents(ICollection components, System.ComponentModel.Design.SelectionTypes selectionType) => SetSelectedComponents(components);

        /// <summary>Adds one object to the selection.</summary>
        public void Add(object component) => m_Selected = new ArrayList(m_Selected) { component };

        public IEnumerator GetEnumerator() => m_Selected.GetEnumerator();
    }
}
