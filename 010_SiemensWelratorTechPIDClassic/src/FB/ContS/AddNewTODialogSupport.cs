/*
 * Supplies the fixed data the add-new dialog shows for this controller type: description and type
 * text from the Common resources, the PID icon, no result filtering and a constant type
 * identifier. Every getter returns a constant or resource value, with no state kept.
 */
using System.Drawing;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Tech.PIDClassic.FB.AddNewTOSupport;
using Siemens.Welrator.Tech.PIDClassic.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS
{
	internal class AddNewTODialogSupport : IAddNewTODialogSupport
    {
        public string TOLongDescription
        {
			get
			{
				return Common.AddNewTODescriptionContS;
			}
        }

        public string TOType
        {
			get
			{
				return Resources.Common.CONT_S;
			}
        }

        public Icon Icon
        {
			get
			{
				return Common.ICO_TEC_PID;
			}
        }

        public LCSFilterResults LCSFilterResults
        {
			get
			{
				return LCSFilterResults.NoFilter;
			}
        }

        public string TypeGuid
        {
            get
            {
				return "8A9AF3A7-E038-4A3D-8AF3-D152A7587B97";
            }
        }
	}
}
