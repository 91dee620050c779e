// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class CreationParameters
    {

        public CreationParameters(object p0, object p1) { }

        public CreationParameters() { }
    }
}
