// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics.Extensions
{
    /// <summary>Casts an object to a type, or gives null.</summary>
    public static class ObjectExtensions
    {
        public static T As<T>(this object value) where T : class => value as T;
    }
}
