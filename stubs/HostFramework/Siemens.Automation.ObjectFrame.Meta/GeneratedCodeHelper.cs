// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Meta
{
    public class GeneratedCodeHelper
    {
        public static dynamic CreateInstance(params object[] args) => null;
        public static dynamic CreateInstances(params object[] args) => null;
        public static dynamic CreateRelationId(params object[] args) => null;
        public static dynamic CreateTypeId(params object[] args) => null;
    }
}
