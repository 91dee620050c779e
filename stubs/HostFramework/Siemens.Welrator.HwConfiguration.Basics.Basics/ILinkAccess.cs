// Part of the stand-in for the host framework.
using System.Collections;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface ILinkAccess
    {
        IConfigBase ParentObject { get; }
        IEnumerable GetLinkedObjects(string relationName);

        IEnumerable GetLinkedObjects(int relationId);

        ConfigObjectCollection GetObjects(string navigatorName, string methodName);

        /// <summary>The object linked by the relation; null when there is none.</summary>
        IConfigBase GetLinkedObject(int relation);
    }
}
