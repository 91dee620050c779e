/*
 * Supplies the fixed data the add-new-object dialog shows for one instance type. The long
 * description, type name and icon come from the shared resource class, the filter result is left
 * at its default, and the type identifier is a constant string.
 */
using System.Drawing;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.PIDClassic.FB.AddNewTOSupport;
using Siemens.Welrator.Tech.PIDClassic.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC
{
    internal class AddNewTODialogSupport : Tech.PIDClassic.FB.AddNewTOSupport.IAddNewTODialogSupport
    {
        public string TOLongDescription
        {
            get { return Tech.PIDClassic.Resources.Common.AddNewTODescriptionContC; }
        }

        public string TOType
        {
            get { return Tech.PIDClassic.Resources.Common.CONT_C; }
        }

        public Icon Icon
        {
            get { return Tech.PIDClassic.Resources.Common.ICO_TEC_PID; }
        }

        public LCSFilterResults LCSFilterResults
        {
            // Returns the default value of LCSFilterResults, so this entry supplies no filter
            // result of its own.
            get { return default(LCSFilterResults); }
        }

        public string TypeGuid
        {
            // The same literal is returned on every call, so any comparison against it must match
            // the string exactly.
            get { return "564CE672-F54B-4188-9BB9-FB0B4BC0E843"; }
        }
    }
}
