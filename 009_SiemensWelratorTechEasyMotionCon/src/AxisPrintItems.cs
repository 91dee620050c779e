/*
 * Builds the list of printable pages for the axis editor, where each entry pairs a newly created
 * settings control with a caption. Captions form a hierarchy by joining resource texts with the
 * shared separator, so a nested page reads as the ExtendedParams text, then the Mechanics text,
 * then the Encoder text. EditorPrintExtractor and PnvPrintExtractor both return the result of
 * GetItems unchanged, so the editor and PnP prints get the same pages.
 */
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration;
using Siemens.Welrator.Tech.Framework.Printing;
using System.Collections.Generic;

namespace Siemens.Welrator.Tech.EasyMotionControl
{
    /// <summary>
    /// Provides the items need for printing of editor and PnP.
    /// </summary>
    internal static class AxisPrintItems
    {
        /// <summary>
        /// Inserted between every caption level, so changing it changes all nested captions at
        /// once.
        /// </summary>
        private const string m_PrintingCaptionSeparator = " - ";

        public static IList<IGrapicalPrintingItem> GetItems(ICoreObject coreObject)
        {
            // A null object gives an empty list instead of null, so callers can always iterate the
            // result.
            if (coreObject == null)
            {
                return new List<IGrapicalPrintingItem>();
            }

            // The first page has a top-level caption with no prefix.
            var items = new List<IGrapicalPrintingItem>()
            {
                new PrintItems()
                {
                    control = new ucBasicGeneral(),
                    Caption = EditorResource.Basic
                },
            };

            // This prefix is shared by every remaining page. The separator is already appended, so
            // the next level attaches directly.
            var extParams = EditorResource.ExtendedParams + m_PrintingCaptionSeparator;
            // This is a two-level prefix. For example, the input interface caption becomes
            // ExtendedParams + " - " + DriveInterfaces + " - " + InputInterface.
            var interfaces = extParams + EditorResource.DriveInterfaces + m_PrintingCaptionSeparator;

            items.Add(new PrintItems()
            {
                control = new ucInputInterface(),
                Caption = interfaces + EditorResource.InputInterface
            });

            items.Add(new PrintItems()
            {
                control = new ucOutputInterface(),
                Caption = interfaces + EditorResource.OutputInterface
            });

            var mechanics = extParams + EditorResource.Mechanics + m_PrintingCaptionSeparator;

            items.Add(new PrintItems()
            {
                control = new ucEncoder(),
                Caption = mechanics + EditorResource.Encoder
            });

            items.Add(new PrintItems()
            {
                control = new ucController(),
                Caption = mechanics + EditorResource.Controller
            });

            items.Add(new PrintItems()
            {
                control = new ucMotor(),
                Caption = mechanics + EditorResource.Motor
            });

            // Position limits sit directly under the extended parameters, with no middle level.
            items.Add(new PrintItems()
            {
                control = new ucPositionLimits(),
                Caption = extParams + EditorResource.PositionLimits
            });

            var dynamics = extParams + EditorResource.Dynamics + m_PrintingCaptionSeparator;

            items.Add(new PrintItems()
            {
                control = new UCDynamicsGeneral(),
                Caption = dynamics + EditorResource.Dynamics_General
            });

            items.Add(new PrintItems()
            {
                control = new UCDynamicsEmergencyRamp(),
                Caption = dynamics + EditorResource.Dynamics_Emergency
            });

            items.Add(new PrintItems()
            {
                control = new UCMonitors(),
                Caption = extParams + EditorResource.Monitors
            });

            // The list holds ten entries in the order added. Each call constructs fresh control
            // instances.
            return items;
        }
    }
}
