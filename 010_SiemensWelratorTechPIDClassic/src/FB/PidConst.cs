/*
 * Shared PIDClassic names: the DB.TO path prefix, signal context names built from a signal plus a
 * context suffix, and curve colors per signal.
 */
using System.Drawing;

namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    internal static class PidConst     
    {
        // relative area paths      
        public const string PidClassicDbTo = "DB.TO.PID.Basic.";

        // context name
        internal const string SpInt = @"SP_INT?Online";
        /// <summary>
        /// Each name is the signal name followed by c_Online, e.g. "PV" + "?Online".
        /// </summary>
        internal const string Pv = @"PV?Online";
        internal const string Lmn = @"LMN?Online";
        internal const string CalculatedTraceSignal = @"CalculatedTraceSignal?Online";       
        /// <summary>
        /// Suffixes appended to a name to select which data context it refers to.
        /// </summary>
        internal const string c_Online = "?Online";
        internal const string c_OnOffline = "?OnOffline";
        internal const string c_Configuration = "?Configuration";
        internal const string c_StartValue = "?StartValue";
        internal const string c_Initial = "?Initial";

        // colors
        internal static readonly Color c_SP_INT_Color = Color.Black;
        /// <summary>
        /// The colors follow the signal constants above, PV green and LMN red; SP_INT is black.
        /// </summary>
        internal static readonly Color c_PV_Color = Color.Green;
        internal static readonly Color c_LMN_Color = Color.Red;
    }
}
