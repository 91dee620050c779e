// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.SearchReplace.UI.Navigation
{
    /// <summary>The data of the command that navigates to a search hit: the name of the matched field.</summary>
    public class NavigateToSearchHitCommandData
    {
        public const string CommandId = "SearchReplace.NavigateToSearchHit";

        public const string MatchedDocumentFieldNameArgument = "MatchedDocumentFieldName";

        public string MatchedDocumentFieldName { get; private set; }

        public static bool IsResponsible(ICommand command) => command?.CommandID == CommandId;

        public static NavigateToSearchHitCommandData Parse(ICommand command)
        {
            object name;
            command.Arguments.TryGetValue(MatchedDocumentFieldNameArgument, out name);
            return new NavigateToSearchHitCommandData { MatchedDocumentFieldName = name as string };
        }
    }
}
