// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Conversion;

namespace Siemens.Welrator.HwConfiguration.Basics.Conversion
{
    /// <summary>Converts an object of a project of an older version.</summary>
    public interface IConverter
    {
        bool Convert(ICoreObject objectToConvert, IConvertInfo info, IConverterSupport support, IConverterContext context);
    }
}
