// Part of the stand-in for the host framework.

namespace Siemens.Automation.OnlineHelp
{
    public class TipInfoProvider
    {
        public dynamic Register(params object[] args) { return null; }
        /// <summary>The stand-in has no online help: no id resolves to a tip.</summary>
        public bool TryResolve(string helpId, object context, out Siemens.Automation.UI.Controls.PropertyViewControl.TipInfo tipInfo)
        {
            tipInfo = null;
            return false;
        }
    }
}
