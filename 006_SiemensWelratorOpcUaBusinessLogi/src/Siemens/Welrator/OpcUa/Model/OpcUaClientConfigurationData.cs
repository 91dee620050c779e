using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.OpcUa.Model
{
   /// <summary>
   /// the object type "OpcUaClientConfigurationData": a client interface of a controller
   /// </summary>
   [System.CodeDom.Compiler.GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
   public static class OpcUaClientConfigurationData
   {
      /// <summary>
      /// Creates an instance of the type "OpcUaClientConfigurationData" inside the container
      /// </summary>
      public static ICoreObject CreateInstance(ICoreContext context, ICoreObject parent, ICreateParams createParams)
      {
        return GeneratedCodeHelper.CreateInstance(context, TypeId, parent, createParams);
      }

      public static readonly TypeId TypeId = GeneratedCodeHelper.CreateTypeId(0);

      public static readonly string FullName = "Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData";

      /// <summary>the read, write and method list containers of the client interface</summary>
      public static readonly RelationId OpcUaNodeListContainers = GeneratedCodeHelper.CreateRelationId(1, RelationKind.Children, "Siemens.Welrator.OpcUa.Model.OpcUaListContainerData");

      /// <summary>the server interface the client interface is associated with</summary>
      public static readonly RelationId OpcUaAssociatedInterface = GeneratedCodeHelper.CreateRelationId(2, RelationKind.Children, "Siemens.Welrator.OpcUa.Model.OpcUaInterfaceData");
   }
}
