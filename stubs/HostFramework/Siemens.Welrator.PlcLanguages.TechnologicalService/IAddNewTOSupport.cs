// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IAddNewTOSupport
    {

        string GetTOType(IFilterElement selectedItem);

        System.Drawing.Icon GetTOTypeIcon(IFilterElement selectedItem);

        string GetTOLongDescription(IFilterElement selectedItem);

        Siemens.Welrator.PlcLanguages.BlockLogic.LCSFilterResults IsTOFeatureAvailable(Siemens.Automation.ObjectFrame.ICoreObject targetController, IFilterElement selectedItem);

        void OpenEditor(Siemens.Automation.Basics.NameObjectCollection arguments);
    }
}
