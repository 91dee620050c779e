// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.UI.Controls
{
    public enum SchemaType
    {
        None,
        Default,
        Normal,
        Standard,
        Base,
        Text,
        End,
        ColorScheme2,
        IndustryStandard,
        SyncProjUnit,
        TransparentSchema,
        UserDefined,
        Objekt,
        English,
        FromParent,
        General,
        Hint,
        Input,
        Left,
        Microsoft,
        MiddleMiddle,
        Plain,
        Schema1,
        SchemaTypeFree,
        SectionTitle,
        Shared,
        Tag,
        k_OES,
        Alarm,
        Alternative,
        Color1,
        Forms,
        Full,
        GlobalApp,
        Gray,
        HorizontalLabelType,
        InputTextBox,
        InstanceOfSchemaObjectByTag,
        Medium,
        NotEnabled,
        Transparent,
        TransparentLayout,
        Welrator,
        NONE = None
    }
}
