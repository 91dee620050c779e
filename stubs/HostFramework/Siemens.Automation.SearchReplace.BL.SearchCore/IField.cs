// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Automation.SearchReplace.BL.SearchCore
{
    public interface IField
    {
        string Name { get; }
        MultiLanguageString Value { get; }
    }
}
