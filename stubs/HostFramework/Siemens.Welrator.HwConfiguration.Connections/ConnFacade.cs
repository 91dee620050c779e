// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.ClipboardService;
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
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;
using Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using Siemens.Welrator.HwConfiguration.Connections._Interfaces;
using Siemens.Welrator.HwConfiguration.Connections;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Lang.Common.Interfaces;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.Lang.Model.Idents;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.TagService;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Siemens.Welrator.HwConfiguration.Common.Constants;
using System;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Constants;

namespace Siemens.Welrator.HwConfiguration.Connections
{
    /// <summary>
    /// Creates a connection as a connection point of the given type below the local target, and one below the
    /// remote target if there is one. A point with a partner starts KNOWN, one without UNKNOWN and UNSPECIFIC.
    /// </summary>
    public class ConnFacade : IConnFacade
    {
        private const string ConnCharacteristics = "ConnCharacteristics";

        public IConnInfo CreateConnectionInformation(NameVersion connPointType, ICoreObject localTarget, ICoreObject remoteTarget)
        {
            return new ConnInfo(connPointType, localTarget, remoteTarget);
        }

        public bool CreateConnection(IConnInfo connInfo, bool withUndo)
        {
            var info = (ConnInfo)connInfo;
            ConnFlags flags = info.RemoteTarget != null ? ConnFlags.KNOWN : ConnFlags.UNKNOWN | ConnFlags.UNSPECIFIC;
            info.LocalConnPointCoreObject = CreateConnPoint(info.LocalTarget, info.ConnPointType, flags);
            // A local point asked for with a known identity (CustomArguments LocalGuid) keeps it.
            if (Guid.TryParse(info.CustomArguments["LocalGuid"] as string, out Guid localGuid))
            {
                ((CoreObject)info.LocalConnPointCoreObject).Guid = localGuid;
            }
            if (info.RemoteTarget != null)
            {
                info.RemoteConnPointCoreObject = CreateConnPoint(info.RemoteTarget, info.ConnPointType, flags);
            }
            return true;
        }

        private static ICoreObject CreateConnPoint(ICoreObject target, NameVersion connPointType, ConnFlags flags)
        {
            var owner = (CoreObject)target;
            int number = owner.Children.Count(c => c.TypeName == connPointType.Name) + 1;
            var connPoint = owner.AddChild(new CoreObject(connPointType.Name, connPointType.Name + "_" + number));
            connPoint.SetAttribute(ConnCharacteristics, (long)flags);
            (owner.Context as CoreContext)?.Project.AssignIds();
            return connPoint;
        }
    }
}
