/*
 * Returns the unit text for a member path of a counter block, and answers only for MeasuredValue:
 * Hz when the measuring selection is byte 0, seconds when it is byte 1, and null otherwise.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.Spl;
using System;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    class UnitProvider : Siemens.Welrator.PlcLanguages.TechnologicalService.IUnitProvider
    {
        public string GetUnit(ICoreObject coreObject, string memberPath)
        {
            if (memberPath == null)
            {
                throw new ArgumentNullException("memberPath");
            }
            // Skips the last double quote and one character after it, so "Counter".MeasuredValue
            // gives MeasuredValue. With no quote, start is 1; a path ending in a quote gives null.
            int start = memberPath.LastIndexOf('"') + 2;
            if (start > memberPath.Length)
            {
                return null;
            }
            memberPath = memberPath.Substring(start);

            if (memberPath != "MeasuredValue")
            {
                return null;
            }

            object valueSelection;
            // The block wrapper is disposed right after the selection is read, before the unit
            // text is built.
            using (var tfBlock = new TfBlock(coreObject))
            {
                valueSelection = tfBlock.GetProperty("Configuration.Measuring.SelectValue").Value;
            }

            switch (valueSelection)
            {
                case (byte)0:
                    return new MultiLanguageString("Text_Unit_Hz", typeof(CommonResource)).ToString();
                case (byte)1:
                    return new MultiLanguageString("Text_Unit_s", typeof(CommonResource)).ToString();
                default:
                    return null;
            }
        }
    }
}
