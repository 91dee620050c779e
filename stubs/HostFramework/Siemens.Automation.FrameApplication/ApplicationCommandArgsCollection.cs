// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.FrameApplication
{
    public static class ApplicationCommandArgsCollection
    {
        public const string KeyGenericBrowserId = "GenericBrowserId";
    }
}
