// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.Notification
{
    /// <summary>The relation a changed link belongs to.</summary>
    public class LinkRelation
    {
        public LinkRelation(RelationId id)
        {
            Id = id;
        }

        public RelationId Id { get; }
    }
}
