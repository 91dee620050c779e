// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Welrator.HwConfiguration.Model
{
    public interface IConfigBaseData
    {
        DlcVersion ConfigObjectTypeVersion { get; set; }
        string ConfigObjectTypeName { get; }

        dynamic CoreObject { get; set; }
    }
}
