using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Editor;
using System;
using Siemens.Automation.Basics.DataBinding;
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
