// Part of the stand-in for the host framework.

namespace OmServices
{
    public class Section
    {
        public static dynamic ForVirtualBlock { get; set; }
        public static dynamic InOut { get; set; }
        public static dynamic Input { get; set; }
        public static dynamic Output { get; set; }
    }
}
