// Part of the stand-in for the host framework.
namespace PE.Siemens.Welrator.OpcUa.Model
{
    /// <summary>The model's class of a client configuration object (meta type Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData).</summary>
    public class OpcUaClientConfigurationDataImplementation : global::Siemens.Automation.ObjectFrame.CoreObject
    {
        public OpcUaClientConfigurationDataImplementation(string typeName, string name) : base(typeName, name)
        {
        }
    }
}
