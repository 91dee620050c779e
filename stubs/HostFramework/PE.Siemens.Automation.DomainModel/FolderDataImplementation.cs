// Part of the stand-in for the host framework.
namespace PE.Siemens.Automation.DomainModel
{
    /// <summary>The model's class of a folder (meta type Siemens.Automation.DomainModel.FolderData): the project file's objects of type FolderData.</summary>
    public class FolderDataImplementation : global::Siemens.Automation.ObjectFrame.CoreObject
    {
        public FolderDataImplementation(string typeName, string name) : base(typeName, name)
        {
        }
    }
}
