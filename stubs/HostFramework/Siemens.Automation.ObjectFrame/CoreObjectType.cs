// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The type of a core object, by its type name.</summary>
    public class CoreObjectType : Siemens.Welrator.Lang.Model.Blocks.IObjectTypeInfo
    {
        public CoreObjectType(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public string Name => FullName?.Substring(FullName.LastIndexOf('.') + 1);

        public override string ToString() => FullName;
    }
}
