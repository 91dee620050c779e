using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Private;
using System;

namespace Siemens.Welrator.OpcUa.Model
{
    #region ServerInterface types

   [System.CodeDom.Compiler.GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
   public static class OpcUaServerConfigurationData
   {
      /// <summary>
      /// Creates an instance of the type "OpcUaServerConfigurationData" inside the container<br/>
      /// This type cannot be instantiated via the UI in Automation Tooling.
      /// </summary>
      public static ICoreObject CreateInstance(ICoreContext context)
      {
        return GeneratedCodeHelper.CreateInstance(context, TypeId, null, null);
      }

      /// <summary>
      /// Creates an instance of the type "OpcUaServerConfigurationData" inside the container<br/>
      /// This type cannot be instantiated via the UI in Automation Tooling.
      /// </summary>
      public static ICoreObject CreateInstance(ICoreContext context, ICoreObject parent)
      {
        return GeneratedCodeHelper.CreateInstance(context, TypeId, parent, null);
      }

      /// <summary>
      /// Creates an instance of the type "OpcUaServerConfigurationData" inside the container<br/>
      /// This type cannot be instantiated via the UI in Automation Tooling.
      /// </summary>
      public static ICoreObject CreateInstance(ICoreContext context, ICoreObject parent, ICreateParams createParams)
      {
        return GeneratedCodeHelper.CreateInstance(context, TypeId, parent, createParams);
      }

      /// <summary>
      /// Creates multiple instances of the type "OpcUaServerConfigurationData" inside the container<br/>
      /// This type cannot be instantiated via the UI in Automation Tooling.
      /// </summary>
      public static ICoreObjectCollection CreateInstances(ICoreContext context, ICoreObject parent, int count)
      {
        return GeneratedCodeHelper.CreateInstances(context, TypeId, parent, count, null);
      }

      /// <summary>
      /// Creates multiple instances of the type "OpcUaServerConfigurationData" inside the container<br/>
      /// This type cannot be instantiated via the UI in Automation Tooling.
      /// </summary>
      public static ICoreObjectCollection CreateInstances(ICoreContext context, ICoreObject parent, int count, ICreateParams createParams)
      {
        return GeneratedCodeHelper.CreateInstances(context, TypeId, parent, count, createParams);
      }

      public static readonly TypeId TypeId = GeneratedCodeHelper.CreateTypeId(34734102);

      public static readonly RelationId AggregatingFolder = GeneratedCodeHelper.CreateRelationId(139280);
      public static readonly RelationId OpcUaClientConfigRecords = GeneratedCodeHelper.CreateRelationId(34734107);
      public static readonly RelationId OpcUaClientConfigToInterface = GeneratedCodeHelper.CreateRelationId(34734128);
      public static readonly RelationId OpcUaNodeListFolders = GeneratedCodeHelper.CreateRelationId(34734110);
      public static readonly RelationId OpcUaNodeLists = GeneratedCodeHelper.CreateRelationId(34734115);
      public static readonly RelationId OpcUaNodes = GeneratedCodeHelper.CreateRelationId(34734120);
      /// <summary>Inverse relation of OpcUaServerConfigToParent.</summary>
      public static readonly RelationId Children = GeneratedCodeHelper.CreateRelationId(73729);
      /// <summary>The relation is marked as 'obsolete' in the meta model and is about to be removed later on, its use should be avoided</summary>
      [Obsolete("The relation is marked as 'obsolete' in the meta model and is about to be removed later on, its use should be avoided")]
      public static readonly RelationId Comment = GeneratedCodeHelper.CreateRelationId(73743);
      public static readonly RelationId DerivesTo = GeneratedCodeHelper.CreateRelationId(73739);
      public static readonly RelationId Environment = GeneratedCodeHelper.CreateRelationId(73740);
      /// <summary>Inverse relation of OpcUaServerReferences.</summary>
      public static readonly RelationId InverseConsumer = GeneratedCodeHelper.CreateRelationId(151589);
      /// <summary>The inverse relation to &quot;Entry&quot;.<br/>Do not call InVerify or InGenericVerify, this access is done automatically when &quot;Entry&quot; does not exist and &quot;InverseEntry&quot; is accessed.</summary>
      public static readonly RelationId InverseEntry = GeneratedCodeHelper.CreateRelationId(172546);
      /// <summary>Inverse relation of PLC2Interface.</summary>
      public static readonly RelationId InverseInterfaceItems = GeneratedCodeHelper.CreateRelationId(233998);
      public static readonly RelationId InverseProvider = GeneratedCodeHelper.CreateRelationId(151587);
      /// <summary>Inverse relation of ReferenceNamespaceHolder.</summary>
      public static readonly RelationId InverseReferences = GeneratedCodeHelper.CreateRelationId(73771);
      public static readonly RelationId InverseResourceAllocatorObjects = GeneratedCodeHelper.CreateRelationId(73783);
      /// <summary>Inverse relation of InvisiblePart.</summary>
      public static readonly RelationId InvisiblePartInverse = GeneratedCodeHelper.CreateRelationId(73779);
      public static readonly RelationId IsDerivedFrom = GeneratedCodeHelper.CreateRelationId(73738);
      public static readonly RelationId IsInstanceOf = GeneratedCodeHelper.CreateRelationId(73736);
      public static readonly RelationId IsTypeOf = GeneratedCodeHelper.CreateRelationId(73737);
      public static readonly RelationId Parent = GeneratedCodeHelper.CreateRelationId(73730);
      /// <summary>Inverse relation of VisiblePart.<br/>Inverse relation of InvisiblePart.<br/>Inverse relation of OpcUaClientNodeList.<br/>Inverse relation of OpcUaServerConfiguration.<br/>Inverse relation of OpcUaClientConfigurationData.<br/>Inverse relation of OpcUaClientConfigurationRecords.<br/>Inverse relation of OpcUaServerConfigurationRecords.<br/>Inverse relation of OpcUaClientInterface.<br/>Inverse relation of OpcUaCommonPart.<br/>Inverse relation of OpcUaNodeListNodes.<br/>Inverse relation of OpcUaServerNodeList.<br/>Inverse relation of OpcUaServerNodes.</summary>
      public static readonly RelationId PartInverse = GeneratedCodeHelper.CreateRelationId(73775);
      public static readonly RelationId RelatedPackage = GeneratedCodeHelper.CreateRelationId(270340);
      /// <summary>Inverse relation of OpcUaServerConfigRecord2Upper.</summary>
      public static readonly RelationId ScopedLinkMaintainer = GeneratedCodeHelper.CreateRelationId(151598);
      public static readonly RelationId TRefParent = GeneratedCodeHelper.CreateRelationId(73746);
      public static readonly RelationId Target = GeneratedCodeHelper.CreateRelationId(73731);
      public static readonly RelationId TextualReferences = GeneratedCodeHelper.CreateRelationId(73745);
      public static readonly RelationId VisiblePartInverse = GeneratedCodeHelper.CreateRelationId(73777);
      /// <summary>The relation class is shared between foreign key and navigation relations. If operating on this base relation, ensure that hidden relations are also updated for navigation relations!<br/>Forward navigation relation of OpcUaServerConfigToParent</summary>
      public static readonly RelationId OpcUaServerConfigToParent = GeneratedCodeHelper.CreateRelationId(34734103);

      public static readonly string FullName = "Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData";

      public static class InRelations
      {
         /// <summary>Inverse relation of RelatedPackage.</summary>
         public static readonly RelationId RelatedObject = GeneratedCodeHelper.CreateRelationId(270339);
         /// <summary>Inverse relation of PLC2Interface.</summary>
         public static readonly RelationId InterfaceItems = GeneratedCodeHelper.CreateRelationId(233997);
         public static readonly RelationId AggregatedElements = GeneratedCodeHelper.CreateRelationId(139283);
         public static readonly RelationId OpcUaServerConfigRecords = GeneratedCodeHelper.CreateRelationId(34734104);
         /// <summary>Inverse relation of OpcUaServerReferences.</summary>
         public static readonly RelationId Consumer = GeneratedCodeHelper.CreateRelationId(151588);
         /// <summary>Inverse relation of OpcUaServerConfigRecord2Upper.</summary>
         public static readonly RelationId InverseScopedLinkMaintainer = GeneratedCodeHelper.CreateRelationId(151597);
         public static readonly RelationId Provider = GeneratedCodeHelper.CreateRelationId(151586);
         /// <summary>The inverse relation to &quot;Entry&quot;.<br/>Do not call InVerify or InGenericVerify, this access is done automatically when &quot;Entry&quot; does not exist and &quot;InverseEntry&quot; is accessed.</summary>
         public static readonly RelationId Entry = GeneratedCodeHelper.CreateRelationId(172545);
         /// <summary>Inverse relation of InvisiblePart.</summary>
         public static readonly RelationId InvisibleParts = GeneratedCodeHelper.CreateRelationId(73778);
         /// <summary>Inverse relation of VisiblePart.<br/>Inverse relation of InvisiblePart.<br/>Inverse relation of OpcUaClientNodeList.<br/>Inverse relation of OpcUaServerConfiguration.<br/>Inverse relation of OpcUaClientConfigurationData.<br/>Inverse relation of OpcUaClientConfigurationRecords.<br/>Inverse relation of OpcUaServerConfigurationRecords.<br/>Inverse relation of OpcUaClientInterface.<br/>Inverse relation of OpcUaCommonPart.<br/>Inverse relation of OpcUaNodeListNodes.<br/>Inverse relation of OpcUaServerNodeList.<br/>Inverse relation of OpcUaServerNodes.</summary>
         public static readonly RelationId Parts = GeneratedCodeHelper.CreateRelationId(73774);
         /// <summary>Inverse relation of VisiblePart.</summary>
         public static readonly RelationId VisibleParts = GeneratedCodeHelper.CreateRelationId(73776);
         public static readonly RelationId Children = GeneratedCodeHelper.CreateRelationId(73729);
         public static readonly RelationId DerivesTo = GeneratedCodeHelper.CreateRelationId(73739);
         public static readonly RelationId IsDerivedFrom = GeneratedCodeHelper.CreateRelationId(73738);
         public static readonly RelationId IsInstanceOf = GeneratedCodeHelper.CreateRelationId(73736);
         public static readonly RelationId IsTypeOf = GeneratedCodeHelper.CreateRelationId(73737);
         public static readonly RelationId Parent = GeneratedCodeHelper.CreateRelationId(73730);
         public static readonly RelationId TRefParent = GeneratedCodeHelper.CreateRelationId(73746);
         public static readonly RelationId TextualReferences = GeneratedCodeHelper.CreateRelationId(73745);
         /// <summary>The base relation of AggregatedByConfigMaker and is not available for use in model application.<br/>Base relation of OpcUaServerConfigToParent<br/>Inverse relation of OpcUaServerConfigRecord2Lower.</summary>
         public static readonly RelationId InverseTarget = GeneratedCodeHelper.CreateRelationId(73756);
         public static readonly RelationId InverseComment = GeneratedCodeHelper.CreateRelationId(73744);
         /// <summary>Inverse relation of OpcUaServerReferences.</summary>
         public static readonly RelationId References = GeneratedCodeHelper.CreateRelationId(73770);
         public static readonly RelationId ResourceAllocatorObjects = GeneratedCodeHelper.CreateRelationId(73782);
         public static readonly RelationId OpcUaClientConfigToParent = GeneratedCodeHelper.CreateRelationId(34734106);
         public static readonly RelationId OpcUaInterfaceToClientConfig = GeneratedCodeHelper.CreateRelationId(34734127);
         public static readonly RelationId OpcUaListContainerToParent = GeneratedCodeHelper.CreateRelationId(34734109);
         public static readonly RelationId OpcUaNodeListToContainer = GeneratedCodeHelper.CreateRelationId(34734114);
         public static readonly RelationId OpcUaNodesToList = GeneratedCodeHelper.CreateRelationId(34734119);
      }
   }
   #endregion

}
