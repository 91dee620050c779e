using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Utilities
{
    public class MultiLanguage
    {
    }
}
