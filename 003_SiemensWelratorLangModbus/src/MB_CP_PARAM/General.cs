using Siemens.Automation.Core;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Services;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Welrator.Tech.Framework.Extender;
using Siemens.Welrator.Tech.Framework.GuiHelper;
using Siemens.Welrator.Tech.Framework.Service;
using System;
using Siemens.Welrator.Tech.Framework.Manager;
using Siemens.Automation.ObjectFrame.OnlineCore;
using Siemens.Automation.DomainServices.Offline;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Automation.DomainModel;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
    /// <summary>
    /// Provides the general view for the ModbusTCP Client.
    /// </summary>
    internal class General : Siemens.Welrator.Tech.Framework.Editor.TfpAbstractViewDlc<General_Control>
    {

        #region Overrides

        /// <summary>
        /// Allows printing of the view.
        /// </summary>
        public override Boolean ViewPrintAllowed()
        {
            return true;
        }

        #endregion Overrides
    }
}
