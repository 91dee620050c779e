using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Utilities
{
    public class MultiLanguage
    {
        public static dynamic Load(params object[] args) => null;
    }
}
