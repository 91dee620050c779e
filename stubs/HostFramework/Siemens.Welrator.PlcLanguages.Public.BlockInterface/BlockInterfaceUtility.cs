// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.PlcLanguages.TagService;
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
using Siemens.Automation.Basics;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using System;
using Siemens.Automation.ObjectFrame;
using System.Runtime.CompilerServices;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>
    /// Hands out the block-interface services of a block. Each block gets one service object, made by
    /// the factory the host registered (see <see cref="Factory"/>), and keeps it.
    /// </summary>
    public static class BlockInterfaceUtility
    {
        private static readonly ConditionalWeakTable<ICoreObject, object> s_Services = new ConditionalWeakTable<ICoreObject, object>();

        /// <summary>Makes the service object of a block; set by the host.</summary>
        public static Func<ICoreObject, object> Factory { get; set; }

        public static T GetBlockInterfaceService<T>(this ICoreObject coreObject) where T : class
        {
            if (coreObject == null)
            {
                return null;
            }
            if (Factory == null)
            {
                // Without a factory, the services the block was given (e.g. the member views of a data block).
                return ((coreObject as CoreObject)?.GetAddedService(typeof(T)) ?? coreObject.GetCoreService(typeof(T))) as T;
            }
            return s_Services.GetValue(coreObject, block => Factory(block)) as T;
        }

        public static dynamic GetBlockInterface<T>(params object[] args) => null;

        /// <summary>The member view of a block's interface, as the block's core object serves it.</summary>
        public static IMemberStructuralView GetBlockInterfaceService<T0>(object block)
        {
            return (block as ICoreObject)?.GetService<IMemberStructuralView>();
        }
    }
}
