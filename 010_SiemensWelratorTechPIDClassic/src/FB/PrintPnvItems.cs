/*
 * Builds the printable pages of a PIDClassic object's configuration editor. The subtype string
 * picks one block type's ErrorSignalCreation, Controller and ManipulatedValue controls, and each
 * control is paired with a localized caption.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework.Printing;
using Siemens.Welrator.Tech.PIDClassic.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    internal static class PrintPnvItems
    {
        /// <summary>
        /// The context must be a full subtype, i.e. the PidClassicDbTo prefix plus a block name
        /// such as "CONT_C"; each call creates new control instances.
        /// </summary>
        internal static List<IGrapicalPrintingItem> GetAllPrintItems(string context)
        {
            List<IGrapicalPrintingItem> allItems = new List<IGrapicalPrintingItem>();
            UserControl con = null;
            UserControl proc = null;
            UserControl value = null;

            // An unmatched context leaves all three controls null, but three items are still
            // returned with their captions.
            switch (context)
            {
                case "DB.TO.PID.Basic.TCONT_CP":                
                    con = new TContCP.Configuration.ErrorSignalCreation();
                    proc = new TContCP.Configuration.Controller();
                    value = new TContCP.Configuration.ManipulatedValue();
                break;
                case "DB.TO.PID.Basic.TCONT_S":
                    con = new TContS.Configuration.ErrorSignalCreation();
                    proc = new TContS.Configuration.Controller();
                    value = new TContS.Configuration.ManipulatedValue();
                break;
                case "DB.TO.PID.Basic.CONT_C":
                    con = new ContC.Configuration.ErrorSignalCreation();
                    proc = new ContC.Configuration.Controller();
                    value = new ContC.Configuration.ManipulatedValue();
                break;
                case "DB.TO.PID.Basic.CONT_S":
                    con = new ContS.Configuration.ErrorSignalCreation();
                    proc = new ContS.Configuration.Controller();
                    value = new ContS.Configuration.ManipulatedValue();
                break;
            }

            // The order of items is fixed: error signal creation, then controller, then
            // manipulated value.
            allItems.Add(new PrintItems
            {
                control = con,
                Caption = 
                    (new MultiLanguageString("ViewFrameCaptionErrorSignalCreation", typeof(Common))).ToString()
            });
            allItems.Add(new PrintItems
            {
                control = proc,
                Caption =
                    (new MultiLanguageString("ViewFrameCaptionController", typeof(Common))).ToString()
            });
            allItems.Add(new PrintItems
            {
                control = value,
                Caption =
                    (new MultiLanguageString("ViewFrameCaptionManipulatedValue", typeof(Common))).ToString()
            });

            return allItems;
        }
    }
}
