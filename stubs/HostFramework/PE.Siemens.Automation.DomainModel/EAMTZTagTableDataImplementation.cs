// Part of the stand-in for the host framework.
namespace PE.Siemens.Automation.DomainModel
{
    /// <summary>The model's class of a tag table (meta type Siemens.Automation.DomainModel.EAMTZTagTableData): the project file's objects of type TagTable.</summary>
    public class EAMTZTagTableDataImplementation : global::Siemens.Automation.ObjectFrame.CoreObject
    {
        public EAMTZTagTableDataImplementation(string typeName, string name) : base(typeName, name)
        {
        }
    }
}
