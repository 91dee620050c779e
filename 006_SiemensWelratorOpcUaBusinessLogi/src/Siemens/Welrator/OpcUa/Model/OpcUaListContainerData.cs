using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.OpcUa.Model
{
   /// <summary>
   /// the object type "OpcUaListContainerData": the container of the read, write or method lists of a client interface
   /// </summary>
   [System.CodeDom.Compiler.GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
   public static class OpcUaListContainerData
   {
      /// <summary>
      /// Creates an instance of the type "OpcUaListContainerData" inside the container
      /// </summary>
      public static ICoreObject CreateInstance(ICoreContext context, ICoreObject parent, ICreateParams createParams)
      {
        return GeneratedCodeHelper.CreateInstance(context, TypeId, parent, createParams);
      }

      public static readonly TypeId TypeId = GeneratedCodeHelper.CreateTypeId(0);

      public static readonly string FullName = "Siemens.Welrator.OpcUa.Model.OpcUaListContainerData";

      /// <summary>the lists of the container</summary>
      public static readonly RelationId OpcUaNodeListAggregation = GeneratedCodeHelper.CreateRelationId(3, RelationKind.Children, "Siemens.Welrator.OpcUa.Model.OpcUaListData");
   }
}
