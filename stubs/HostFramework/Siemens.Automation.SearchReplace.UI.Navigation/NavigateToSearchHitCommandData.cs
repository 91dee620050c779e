// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.SearchReplace.UI.Navigation
{
    public static class NavigateToSearchHitCommandData
    {
        public const string CommandId = "SearchReplace.NavigateToSearchHit";

        public static bool IsResponsible(ICommand command) => command?.CommandID == CommandId;
    }
}
