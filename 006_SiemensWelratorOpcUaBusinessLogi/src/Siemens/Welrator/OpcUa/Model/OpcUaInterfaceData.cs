using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.OpcUa.Model
{
   /// <summary>
   /// the object type "OpcUaInterfaceData": the server a client interface is associated with
   /// </summary>
   [System.CodeDom.Compiler.GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
   public static class OpcUaInterfaceData
   {
      /// <summary>
      /// Creates an instance of the type "OpcUaInterfaceData" inside the container
      /// </summary>
      public static ICoreObject CreateInstance(ICoreContext context, ICoreObject parent, ICreateParams createParams)
      {
        return GeneratedCodeHelper.CreateInstance(context, TypeId, parent, createParams);
      }

      public static readonly TypeId TypeId = GeneratedCodeHelper.CreateTypeId(0);

      public static readonly string FullName = "Siemens.Welrator.OpcUa.Model.OpcUaInterfaceData";
   }
}
