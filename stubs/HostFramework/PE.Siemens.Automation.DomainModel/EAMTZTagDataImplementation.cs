// Part of the stand-in for the host framework.
namespace PE.Siemens.Automation.DomainModel
{
    /// <summary>The model's class of a PLC tag (meta type Siemens.Automation.DomainModel.EAMTZTagData): the project file's objects of type Tag.</summary>
    public class EAMTZTagDataImplementation : global::Siemens.Automation.ObjectFrame.CoreObject
    {
        public EAMTZTagDataImplementation(string typeName, string name) : base(typeName, name)
        {
        }
    }
}
