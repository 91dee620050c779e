// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public static class AttributeAccessExtensions
    {
        /// <summary>A generic attribute by its path; the flag (whether a missing attribute may be created) changes nothing in memory.</summary>
        public static object GetGenericAttribute(this IAttributeAccess attributeAccess, string attributePath, AttributeAccessCode accessCode, bool create)
        {
            return attributeAccess.GetGenericAttribute(attributePath, accessCode);
        }
    }
}
