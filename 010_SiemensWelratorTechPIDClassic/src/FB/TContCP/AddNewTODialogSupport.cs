/*
 * Describes the TContCP entry shown in the add-new-TO dialog, with its long description, type name
 * and icon taken from the common resources, no LCS filtering, and a fixed type GUID.
 */
using System.Drawing;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.PIDClassic.FB.AddNewTOSupport;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP
{
    class AddNewTODialogSupport : IAddNewTODialogSupport
    {
        public string TOLongDescription
        {
            get { return Resources.Common.AddNewTODescriptionTContCP; }
        }

        public string TOType
        {
            get { return Resources.Common.TCONT_CP; }
        }

        public Icon Icon
        {
            get { return Resources.Common.ICO_TEC_PID; }
        }

        public LCSFilterResults LCSFilterResults
        {
            get { return LCSFilterResults.None; }
        }

        public string TypeGuid
        {
            // This fixed identifier string is returned unchanged on every call.
            get { return "C6560D92-6EE3-401E-976E-84DDBE6C4C48"; }
        }
    }
}
