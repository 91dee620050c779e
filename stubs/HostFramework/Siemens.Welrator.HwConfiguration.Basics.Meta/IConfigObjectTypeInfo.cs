// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Meta
{
    public interface IConfigObjectTypeInfo
    {

        /// <summary>The name of the type.</summary>
        string Name { get; }
    }
}
