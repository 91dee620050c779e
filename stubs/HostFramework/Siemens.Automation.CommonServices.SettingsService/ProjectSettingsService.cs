// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.CommonServices.SettingsService;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices.DomainGrid;
using Siemens.Automation.DomainServices.Interfaces.Xml.Ddt;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.DomainServices;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.ObjectPicker;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.SessionMemory;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.UI.Controls;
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
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.CommonServices.SettingsService
{
    /// <summary>
    /// The settings of the project opened in the working context: the attributes of its object of type
    /// Settings, named by their paths. A setting the project does not give has the default of its type.
    /// The host registers it under the DLC id Siemens.Automation.CommonServices.SettingsService.
    /// </summary>
    public class ProjectSettingsService : ServiceDlc, ISettingsService
    {
        public T GetValue<T>(string settingPath) => GetSettingInfo(settingPath).GetDefaultValue<T>();

        public ISettingInfo GetSettingInfo(string settingPath)
        {
            CoreObject settings = CoreProject.Of(WorkingContext)?.AllObjects.FirstOrDefault(o => o.IsTypeOf("Settings"));
            return new SettingInfo(settings?.GetAttribute(settingPath));
        }

        private class SettingInfo : ISettingInfo
        {
            private readonly object m_Value;

            public SettingInfo(object value)
            {
                m_Value = value;
            }

            public T GetDefaultValue<T>()
            {
                if (m_Value == null)
                {
                    return default(T);
                }
                if (m_Value is T typed)
                {
                    return typed;
                }
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
                return (T)converter.ConvertFrom(null, CultureInfo.InvariantCulture, m_Value);
            }
        }

        public dynamic CreateSetting(params object[] args) => default;

        public dynamic TemplateExists(params object[] args) => default;

        public dynamic SettingNodeExists(params object[] args) => default;

        public dynamic AddSettingChangedEventHandler(params object[] args) => default;

        public dynamic SettingExists(params object[] args) => default;

        public dynamic SetValue(params object[] args) => default;

        /// <summary>The value of the setting at the path (the first argument); the default of T when the project gives none.</summary>
        public dynamic GetValue<T>(params object[] args) => GetSettingInfo(Convert.ToString(args[0])).GetDefaultValue<T>();
    }
}
