// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IAddNewTOSupport
    {
        string GetTOLongDescription(IFilterElement selectedItem);
        string GetTOType(IFilterElement selectedItem);
        System.Drawing.Icon GetTOTypeIcon(IFilterElement selectedItem);
        LCSFilterResults IsTOFeatureAvailable(ICoreObject targetController, IFilterElement selectedItem);
        void OpenEditor(NameObjectCollection arguments);
    }
}
