using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.OpcUa.Model
{
   /// <summary>
   /// the object type "OpcUaListData": a read, write or method list of a client interface
   /// </summary>
   [System.CodeDom.Compiler.GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
   public static class OpcUaListData
   {
      /// <summary>
      /// Creates an instance of the type "OpcUaListData" inside the container
      /// </summary>
      public static ICoreObject CreateInstance(ICoreContext context, ICoreObject parent, ICreateParams createParams)
      {
        return GeneratedCodeHelper.CreateInstance(context, TypeId, parent, createParams);
      }

      public static readonly TypeId TypeId = GeneratedCodeHelper.CreateTypeId(0);

      public static readonly string FullName = "Siemens.Welrator.OpcUa.Model.OpcUaListData";

      /// <summary>the container of the list</summary>
      public static readonly string OpcUaNodeListToParent = GeneratedCodeHelper.CreateRelationName("Siemens.Welrator.OpcUa.Model.OpcUaListData.OpcUaNodeListToParent", RelationKind.Parent);
   }
}
