// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.PlcLanguages.TagService;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.PLInterface;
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
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using System;
using System.Linq;

namespace Siemens.Automation.ObjectFrame.Extensions
{
    public static class CoreObjectExtensions
    {
        public static dynamic GetName(params object[] args) => null;

        /// <summary>The attribute set of the given interface.</summary>
        public static T GetAttributeSet<T>(this ICoreObject coreObject) where T : class
        {
            return coreObject.GetAttributeSet(typeof(T)) as T;
        }

        /// <summary>The name of the object (also as a static call).</summary>
        public static string GetName(ICoreObject coreObject) => coreObject?.Name;

        public static ICoreObject GetLinkedObject(this ICoreObject coreObject, RelationId relationId, object flags = null)
        {
            return coreObject?.GetLinkedObjects(relationId).FirstOrDefault();
        }

        /// <summary>The PL object of a block: an attribute set over the block's attributes.</summary>
        public static IIECPLObject GetIECPLObject(this ICoreObject coreObject) => coreObject?.GetAttributeSet(typeof(IIECPLObject)) as IIECPLObject;

        public static bool IsInsideMasterCopies(this ICoreObject coreObject)
        {
            for (ICoreObject current = coreObject; current != null; current = current.GetParent())
            {
                if (current.TypeName == "MasterCopyFolder" || current.TypeName == "MasterCopies")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>A service of the object: the object itself, else an attribute set of the interface.</summary>
        public static bool TryGetService<T>(this ICoreObject coreObject, out T service) where T : class
        {
            service = coreObject as T ?? (typeof(T).IsInterface ? coreObject?.GetAttributeSet(typeof(T)) as T : null);
            return service != null;
        }

        /// <summary>The controller an object lies under: the first object upwards that has a CpuFamily, or the top.</summary>
        public static ICoreObject GetTarget(this ICoreObject coreObject)
        {
            ICoreObject current = coreObject;
            while (current != null)
            {
                if ((Attribute(current, "SubType") as string)?.IndexOf("CPU", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return current;
                }
                current = current.GetParent();
            }
            return null;
        }

        /// <summary>The block logic registered as a service of the block object (see CoreObject.AddService).</summary>
        public static object GetBusinessLogicBlock(this ICoreObject block) => block?.GetCoreService(typeof(Siemens.Welrator.PlcLanguages.BlockLogic.IBlock));

        private static object Attribute(ICoreObject coreObject, string name) => (coreObject as CoreObject)?.GetAttribute(name);
    }
}
