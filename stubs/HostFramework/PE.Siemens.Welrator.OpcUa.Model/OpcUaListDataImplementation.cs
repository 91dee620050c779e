// Part of the stand-in for the host framework.
namespace PE.Siemens.Welrator.OpcUa.Model
{
    /// <summary>The model's class of a client list object (meta type Siemens.Welrator.OpcUa.Model.OpcUaListData).</summary>
    public class OpcUaListDataImplementation : global::Siemens.Automation.ObjectFrame.CoreObject
    {
        public OpcUaListDataImplementation(string typeName, string name) : base(typeName, name)
        {
        }
    }
}
