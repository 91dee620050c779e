// Part of the stand-in for the host framework.

namespace Siemens.Automation.XRef.Data
{
    public class Binary
    {
        public Binary()
        {
        }

        public Binary(params object[] args)
        {
        }
        public static dynamic Empty { get; set; }
        public dynamic Bytes { get; set; }
    }
}
