/*
 * Registers the PIDClassic icon from Common during construction.
 */
using Siemens.Welrator.Tech.PIDClassic.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    internal class PnvIconProvider : Framework.SPL.PnvIconProvider
    {
        public PnvIconProvider() 
        {
            Init(Common.ICO_PE_PIDClassic);
        }
    }
}
