// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.UI.Controls
{
    public enum SchemaType
    {
        None, Default, Normal, Standard, Base, Text, End, ColorScheme2, IndustryStandard, SyncProjUnit, TransparentSchema, UserDefined
    }
}
