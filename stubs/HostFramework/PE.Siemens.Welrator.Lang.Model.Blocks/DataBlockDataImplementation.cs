// Part of the stand-in for the host framework.
namespace PE.Siemens.Welrator.Lang.Model.Blocks
{
    /// <summary>The model's class of a data block (meta type Siemens.Welrator.Lang.Model.Blocks.DataBlockData): the project file's objects of type DataBlock.</summary>
    public class DataBlockDataImplementation : global::Siemens.Automation.ObjectFrame.CoreObject
    {
        public DataBlockDataImplementation(string typeName, string name) : base(typeName, name)
        {
            // its block source data (IGeneralBlockSourceData.BlockType): a data block
            Attributes["BlockType"] = global::Siemens.Welrator.Lang.Model.Idents.BlockType.DB;
        }
    }
}
