// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Localization;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>A user data type the block service created: its object (of the type DataType) in the project.</summary>
    public class UserDataType : IUserDataType
    {
        public UserDataType(ICoreObject coreObject)
        {
            CoreObject = coreObject;
        }

        public dynamic CoreObject { get; set; }
    }
}
