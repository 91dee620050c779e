using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Private;
using System;

namespace Siemens.Welrator.OpcUa.Model
{
    #region ClientInterface types

   [System.CodeDom.Compiler.GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
   public static class OpcUaServerCommentCategoryData
   {
      /// <summary>
      /// Creates an instance of the type "OpcUaServerCommentCategoryData" inside the container<br/>
      /// This type cannot be instantiated via the UI in Automation Tooling.
      /// </summary>
      public static ICoreObject CreateInstance(ICoreContext context)
      {
        return GeneratedCodeHelper.CreateInstance(context, TypeId, null, null);
      }

      /// <summary>
      /// Creates an instance of the type "OpcUaServerCommentCategoryData" inside the container<br/>
      /// This type cannot be instantiated via the UI in Automation Tooling.
      /// </summary>
      public static ICoreObject CreateInstance(ICoreContext context, ICoreObject parent)
      {
        return GeneratedCodeHelper.CreateInstance(context, TypeId, parent, null);
      }

      /// <summary>
      /// Creates an instance of the type "OpcUaServerCommentCategoryData" inside the container<br/>
      /// This type cannot be instantiated via the UI in Automation Tooling.
      /// </summary>
      public static ICoreObject CreateInstance(ICoreContext context, ICoreObject parent, ICreateParams createParams)
      {
        return GeneratedCodeHelper.CreateInstance(context, TypeId, parent, createParams);
      }

      /// <summary>
      /// Creates multiple instances of the type "OpcUaServerCommentCategoryData" inside the container<br/>
      /// This type cannot be instantiated via the UI in Automation Tooling.
      /// </summary>
      public static ICoreObjectCollection CreateInstances(ICoreContext context, ICoreObject parent, int count)
      {
        return GeneratedCodeHelper.CreateInstances(context, TypeId, parent, count, null);
      }

      /// <summary>
      /// Creates multiple instances of the type "OpcUaServerCommentCategoryData" inside the container<br/>
      /// This type cannot be instantiated via the UI in Automation Tooling.
      /// </summary>
      public static ICoreObjectCollection CreateInstances(ICoreContext context, ICoreObject parent, int count, ICreateParams createParams)
      {
        return GeneratedCodeHelper.CreateInstances(context, TypeId, parent, count, createParams);
      }

      public static readonly TypeId TypeId = GeneratedCodeHelper.CreateTypeId(34734144);

      /// <summary>Inverse relation of ClientInterface2ServerCommentCategory.</summary>
      public static readonly RelationId Children = GeneratedCodeHelper.CreateRelationId(73729);
      /// <summary>The relation is marked as 'obsolete' in the meta model and is about to be removed later on, its use should be avoided</summary>
      [Obsolete("The relation is marked as 'obsolete' in the meta model and is about to be removed later on, its use should be avoided")]
      public static readonly RelationId Comment = GeneratedCodeHelper.CreateRelationId(73743);
      public static readonly RelationId DerivesTo = GeneratedCodeHelper.CreateRelationId(73739);
      public static readonly RelationId Environment = GeneratedCodeHelper.CreateRelationId(73740);
      /// <summary>The relation inverse to the relation "OpcUaClientSignal2Event".<br/>Do not call InVerify or InGenericVerify, this access is done automatically when "Consumer" does not exist and "InverseConsumer" is accessed.</summary>
      public static readonly RelationId InverseConsumer = GeneratedCodeHelper.CreateRelationId(151589);
      /// <summary>The inverse relation to &quot;Entry&quot;.<br/>Do not call InVerify or InGenericVerify, this access is done automatically when &quot;Entry&quot; does not exist and &quot;InverseEntry&quot; is accessed.</summary>
      public static readonly RelationId InverseEntry = GeneratedCodeHelper.CreateRelationId(172546);
      /// <summary>Inverse relation of PLC2Interface.</summary>
      public static readonly RelationId InverseInterfaceItems = GeneratedCodeHelper.CreateRelationId(233998);
      /// <summary>The relation inverse to the relation "OpcUaClientEvent2Signal".<br/>Do not call InVerify or InGenericVerify, this access is done automatically when "Provider" does not exist and "InverseProvider" is accessed.</summary>
      public static readonly RelationId InverseProvider = GeneratedCodeHelper.CreateRelationId(151587);
      /// <summary>Inverse relation of ReferenceHolder.</summary>
      public static readonly RelationId InverseReferences = GeneratedCodeHelper.CreateRelationId(73771);
      public static readonly RelationId InverseResourceAllocatorObjects = GeneratedCodeHelper.CreateRelationId(73783);
      /// <summary>Inverse relation of InvisiblePart.</summary>
      public static readonly RelationId InvisiblePartInverse = GeneratedCodeHelper.CreateRelationId(73779);
      public static readonly RelationId IsDerivedFrom = GeneratedCodeHelper.CreateRelationId(73738);
      public static readonly RelationId IsInstanceOf = GeneratedCodeHelper.CreateRelationId(73736);
      public static readonly RelationId IsTypeOf = GeneratedCodeHelper.CreateRelationId(73737);
      /// <summary>Inverse relation of ClientInterface2ServerCommentCategory.</summary>
      public static readonly RelationId Parent = GeneratedCodeHelper.CreateRelationId(73730);
      /// <summary>Inverse relation of VisiblePart.<br/>Inverse relation of InvisiblePart.<br/>Inverse relation of OpcUaClientNodeList.</summary>
      public static readonly RelationId PartInverse = GeneratedCodeHelper.CreateRelationId(73775);
      public static readonly RelationId RelatedPackage = GeneratedCodeHelper.CreateRelationId(270340);
      public static readonly RelationId ScopedLinkMaintainer = GeneratedCodeHelper.CreateRelationId(151598);
      public static readonly RelationId TRefParent = GeneratedCodeHelper.CreateRelationId(73746);
      public static readonly RelationId Target = GeneratedCodeHelper.CreateRelationId(73731);
      public static readonly RelationId TextualReferences = GeneratedCodeHelper.CreateRelationId(73745);
      public static readonly RelationId VisiblePartInverse = GeneratedCodeHelper.CreateRelationId(73777);
      /// <summary>This relation is the base relation of ClientInterface2ServerCommentCategoryTextRangeList and is not available for use in model application.<br/>The relation class is shared between foreign key and navigation relations. If operating on this base relation, ensure that hidden relations are also updated for navigation relations!</summary>
      public static readonly RelationId Category2TextRangeList = GeneratedCodeHelper.CreateRelationId(172552);
      public static readonly RelationId CoreTarget = GeneratedCodeHelper.CreateRelationId(73767);
      public static readonly RelationId DataContainer = GeneratedCodeHelper.CreateRelationId(73755);

      public static readonly string FullName = "Siemens.Welrator.OpcUa.Model.OpcUaServerCommentCategoryData";

      public static class InRelations
      {
         /// <summary>Inverse relation of RelatedPackage.</summary>
         public static readonly RelationId RelatedObject = GeneratedCodeHelper.CreateRelationId(270339);
         /// <summary>Inverse relation of PLC2Interface.</summary>
         public static readonly RelationId InterfaceItems = GeneratedCodeHelper.CreateRelationId(233997);
         /// <summary>The relation inverse to the relation "OpcUaClientSignal2Event".<br/>Do not call InVerify or InGenericVerify, this access is done automatically when "Consumer" does not exist and "InverseConsumer" is accessed.</summary>
         public static readonly RelationId Consumer = GeneratedCodeHelper.CreateRelationId(151588);
         /// <summary>The relation inverse to the relation "ScopedLinkMaintainer".<br/>Do not call InVerify or InGenericVerify, this access is done automatically when "ScopedLinkMaintainer" does not exist and "InverseScopedLinkMaintainer" is accessed.</summary>
         public static readonly RelationId InverseScopedLinkMaintainer = GeneratedCodeHelper.CreateRelationId(151597);
         /// <summary>The relation inverse to the relation "OpcUaClientEvent2Signal".<br/>Do not call InVerify or InGenericVerify, this access is done automatically when "Provider" does not exist and "InverseProvider" is accessed.</summary>
         public static readonly RelationId Provider = GeneratedCodeHelper.CreateRelationId(151586);
         /// <summary>The inverse relation to &quot;Entry&quot;.<br/>Do not call InVerify or InGenericVerify, this access is done automatically when &quot;Entry&quot; does not exist and &quot;InverseEntry&quot; is accessed.</summary>
         public static readonly RelationId Entry = GeneratedCodeHelper.CreateRelationId(172545);
         /// <summary>Inverse relation of DataContainer.</summary>
         public static readonly RelationId Categories = GeneratedCodeHelper.CreateRelationId(73754);
         /// <summary>Inverse relation of InvisiblePart.</summary>
         public static readonly RelationId InvisibleParts = GeneratedCodeHelper.CreateRelationId(73778);
         /// <summary>Inverse relation of VisiblePart.<br/>Inverse relation of InvisiblePart.<br/>Inverse relation of OpcUaClientNodeList.</summary>
         public static readonly RelationId Parts = GeneratedCodeHelper.CreateRelationId(73774);
         /// <summary>Inverse relation of VisiblePart.</summary>
         public static readonly RelationId VisibleParts = GeneratedCodeHelper.CreateRelationId(73776);
         /// <summary>Inverse relation of ClientInterface2ServerCommentCategory.</summary>
         public static readonly RelationId Children = GeneratedCodeHelper.CreateRelationId(73729);
         public static readonly RelationId DerivesTo = GeneratedCodeHelper.CreateRelationId(73739);
         public static readonly RelationId IsDerivedFrom = GeneratedCodeHelper.CreateRelationId(73738);
         public static readonly RelationId IsInstanceOf = GeneratedCodeHelper.CreateRelationId(73736);
         public static readonly RelationId IsTypeOf = GeneratedCodeHelper.CreateRelationId(73737);
         /// <summary>Inverse relation of ClientInterface2ServerCommentCategory.</summary>
         public static readonly RelationId Parent = GeneratedCodeHelper.CreateRelationId(73730);
         public static readonly RelationId TRefParent = GeneratedCodeHelper.CreateRelationId(73746);
         public static readonly RelationId TextualReferences = GeneratedCodeHelper.CreateRelationId(73745);
         public static readonly RelationId InverseTarget = GeneratedCodeHelper.CreateRelationId(73756);
         /// <summary>The base relation of ServerCommentCategoryTextRanges and is not available for use in model application.</summary>
         public static readonly RelationId TextCategories = GeneratedCodeHelper.CreateRelationId(73763);
         public static readonly RelationId InverseComment = GeneratedCodeHelper.CreateRelationId(73744);
         public static readonly RelationId References = GeneratedCodeHelper.CreateRelationId(73770);
         public static readonly RelationId ResourceAllocatorObjects = GeneratedCodeHelper.CreateRelationId(73782);
      }
   }
    #endregion
}
