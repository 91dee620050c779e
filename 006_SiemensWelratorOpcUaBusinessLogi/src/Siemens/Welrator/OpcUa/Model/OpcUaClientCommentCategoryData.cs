namespace Siemens.Welrator.OpcUa.Model
{
    #region Using Directives     
    using System;
    using System.CodeDom.Compiler;

    using Siemens.Automation.ObjectFrame;
    using Siemens.Automation.ObjectFrame.Meta;
    using Siemens.Automation.ObjectFrame.Private;
    using Siemens.Welrator.OpcUa.Model;
    #endregion

    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    public static class OpcUaClientCommentCategoryData
    {
		#region CreateInstance methods

        /// <summary>
        /// Creates a new instance of type <see cref="OpcUaClientCommentCategoryData" /> in the specified context.
        /// </summary>
        /// <param name="context">The <see cref="ICoreContext"/> in which the instance gets created.</param>
        /// <returns>
        /// The newly created instance.
        /// </returns>
        /// <exception cref="WrongCoreContextException">
        /// Thrown if <paramref name="context"/> isn't a core context that is supported by the type of the created instance.
        /// </exception>
        /// <seealso cref="GeneratedCodeHelper.CreateInstance" />
        public static ICoreObject CreateInstance(ICoreContext context)
        {
            return GeneratedCodeHelper.CreateInstance(context, TypeId, null, null);
        }

        /// <summary>
        /// Creates a new instance of type <see cref="OpcUaClientCommentCategoryData" /> in the same context as the specified parent and inserts it as a sub-object of the parent.
        /// </summary>
        /// <param name="context">The <see cref="ICoreContext"/> in which the instance gets created.</param>
        /// <param name="parent">The parent <see cref="ICoreObject" /> of the new instance. May be <c>null</c>.</param>
        /// <returns>
        /// The newly created instance.
        /// </returns>
        /// <exception cref="WrongCoreContextException">
        /// Thrown if <paramref name="context"/> isn't a core context that is supported by the type of the created instance.
        /// </exception>
        /// <seealso cref="GeneratedCodeHelper.CreateInstance" />
        public static ICoreObject CreateInstance(ICoreContext context, ICoreObject parent)
        {
            return GeneratedCodeHelper.CreateInstance(context, TypeId, parent, null);
        }

        /// <summary>
        /// Creates a new instance of type <see cref="OpcUaClientCommentCategoryData" /> in the same context as the specified parent and inserts it as a sub-object of the parent.
        /// </summary>
        /// <param name="context">The <see cref="ICoreContext"/> in which the instance gets created.</param>
        /// <param name="parent">The parent <see cref="ICoreObject" /> of the new instance. May be <c>null</c>.</param>
        /// <param name="createParams">A set of additional parameters to influence the behavior of the create process. May be <c>null</c>.</param>
        /// <returns>
        /// The newly created instance.
        /// </returns>
        /// <exception cref="WrongCoreContextException">
        /// Thrown if <paramref name="context"/> isn't a core context that is supported by the type of the created instance.
        /// </exception>
        /// <seealso cref="GeneratedCodeHelper.CreateInstance" />
        public static ICoreObject CreateInstance(ICoreContext context, ICoreObject parent, ICreateParams createParams)
        {
            return GeneratedCodeHelper.CreateInstance(context, TypeId, parent, createParams);
        }

        /// <summary>
        /// Creates new instances of type <see cref="OpcUaClientCommentCategoryData" /> in the same context as the specified parent and inserts them as sub-objects of the parent.
        /// </summary>
        /// <param name="context">The <see cref="ICoreContext"/> in which the instances get created.</param>
        /// <param name="parent">The parent <see cref="ICoreObject" /> of the new instances. May be <c>null</c>.</param>
        /// <param name="count">The number of instances to create.</param>
        /// <returns>
        /// The set of newly created instances.
        /// </returns>
        /// <exception cref="WrongCoreContextException">
        /// Thrown if <paramref name="context"/> isn't a core context that is supported by the type of the created instance.
        /// </exception>
        /// <seealso cref="GeneratedCodeHelper.CreateInstances" />
        public static ICoreObjectCollection CreateInstances(ICoreContext context, ICoreObject parent, int count)
        {
            return GeneratedCodeHelper.CreateInstances(context, TypeId, parent, count, null);
        }

        /// <summary>
        /// Creates new instances of type <see cref="OpcUaClientCommentCategoryData" /> in the same context as the specified parent and inserts them as sub-objects of the parent.
        /// </summary>
        /// <param name="context">The <see cref="ICoreContext"/> in which the instances get created.</param>
        /// <param name="parent">The parent <see cref="ICoreObject" /> of the new instances. May be <c>null</c>.</param>
        /// <param name="count">The number of instances to create.</param>
        /// <param name="createParams">A set of additional parameters to influence the behavior of the create process. May be <c>null</c>.</param>
        /// <returns>
        /// The set of newly created instances.
        /// </returns>
        /// <exception cref="WrongCoreContextException">
        /// Thrown if <paramref name="context"/> isn't a core context that is supported by the type of the created instance.
        /// </exception>
        /// <seealso cref="GeneratedCodeHelper.CreateInstances" />
        public static ICoreObjectCollection CreateInstances(ICoreContext context, ICoreObject parent, int count, ICreateParams createParams)
        {
            return GeneratedCodeHelper.CreateInstances(context, TypeId, parent, count, createParams);
        }

        #endregion

		#region Metadata
        #region Type id

		/// <summary>
        /// The <see cref="TypeId" /> of the type OpcUaClientCommentCategoryData.
        /// </summary>
        /// <see cref="ICoreObject.TypeId" />
        public static readonly TypeId TypeId = GeneratedCodeHelper.CreateTypeId(34734129);

		#endregion
		#region Relation ids

        /// <summary>
        /// The <see cref="RelationId" /> for the Children relation.
		/// </summary>
        public static readonly RelationId Children = GeneratedCodeHelper.CreateRelationId(73729);
        /// <summary>
        /// The <see cref="RelationId" /> for the Comment relation.
		/// </summary>
        [Obsolete("The relation is marked as 'obsolete' in the meta model and is about to be removed later on, its use should be avoided")]
        public static readonly RelationId Comment = GeneratedCodeHelper.CreateRelationId(73743);
        /// <summary>
        /// The <see cref="RelationId" /> for the DerivesTo relation.
		/// </summary>
        public static readonly RelationId DerivesTo = GeneratedCodeHelper.CreateRelationId(73739);
        /// <summary>
        /// The <see cref="RelationId" /> for the Environment relation.
		/// </summary>
        public static readonly RelationId Environment = GeneratedCodeHelper.CreateRelationId(73740);
        /// <summary>
        /// The <see cref="RelationId" /> for the InverseConsumer relation.
		/// </summary>
        public static readonly RelationId InverseConsumer = GeneratedCodeHelper.CreateRelationId(151589);
        /// <summary>
        /// The <see cref="RelationId" /> for the InverseEntry relation.
		/// </summary>
        public static readonly RelationId InverseEntry = GeneratedCodeHelper.CreateRelationId(172546);
        /// <summary>
        /// The <see cref="RelationId" /> for the InverseInterfaceItems relation.
		/// </summary>
        public static readonly RelationId InverseInterfaceItems = GeneratedCodeHelper.CreateRelationId(233998);
        /// <summary>
        /// The <see cref="RelationId" /> for the InverseProvider relation.
		/// </summary>
        public static readonly RelationId InverseProvider = GeneratedCodeHelper.CreateRelationId(151587);
        /// <summary>
        /// The <see cref="RelationId" /> for the InverseReferences relation.
		/// </summary>
        public static readonly RelationId InverseReferences = GeneratedCodeHelper.CreateRelationId(73771);
        /// <summary>
        /// The <see cref="RelationId" /> for the InverseResourceAllocatorObjects relation.
		/// </summary>
        public static readonly RelationId InverseResourceAllocatorObjects = GeneratedCodeHelper.CreateRelationId(73783);
        /// <summary>
        /// The <see cref="RelationId" /> for the InvisiblePartInverse relation.
		/// </summary>
        public static readonly RelationId InvisiblePartInverse = GeneratedCodeHelper.CreateRelationId(73779);
        /// <summary>
        /// The <see cref="RelationId" /> for the IsDerivedFrom relation.
		/// </summary>
        public static readonly RelationId IsDerivedFrom = GeneratedCodeHelper.CreateRelationId(73738);
        /// <summary>
        /// The <see cref="RelationId" /> for the IsInstanceOf relation.
		/// </summary>
        public static readonly RelationId IsInstanceOf = GeneratedCodeHelper.CreateRelationId(73736);
        /// <summary>
        /// The <see cref="RelationId" /> for the IsTypeOf relation.
		/// </summary>
        public static readonly RelationId IsTypeOf = GeneratedCodeHelper.CreateRelationId(73737);
        /// <summary>
        /// The <see cref="RelationId" /> for the Parent relation.
		/// </summary>
        public static readonly RelationId Parent = GeneratedCodeHelper.CreateRelationId(73730);
        /// <summary>
        /// The <see cref="RelationId" /> for the PartInverse relation.
		/// </summary>
        public static readonly RelationId PartInverse = GeneratedCodeHelper.CreateRelationId(73775);
        /// <summary>
        /// The <see cref="RelationId" /> for the RelatedPackage relation.
		/// </summary>
        public static readonly RelationId RelatedPackage = GeneratedCodeHelper.CreateRelationId(270340);
        /// <summary>
        /// The <see cref="RelationId" /> for the ScopedLinkMaintainer relation.
		/// </summary>
        public static readonly RelationId ScopedLinkMaintainer = GeneratedCodeHelper.CreateRelationId(151598);
        /// <summary>
        /// The <see cref="RelationId" /> for the TRefParent relation.
		/// </summary>
        public static readonly RelationId TRefParent = GeneratedCodeHelper.CreateRelationId(73746);
        /// <summary>
        /// The <see cref="RelationId" /> for the Target relation.
		/// </summary>
        public static readonly RelationId Target = GeneratedCodeHelper.CreateRelationId(73731);
        /// <summary>
        /// The <see cref="RelationId" /> for the TextualReferences relation.
		/// </summary>
        public static readonly RelationId TextualReferences = GeneratedCodeHelper.CreateRelationId(73745);
        /// <summary>
        /// The <see cref="RelationId" /> for the VisiblePartInverse relation.
		/// </summary>
        public static readonly RelationId VisiblePartInverse = GeneratedCodeHelper.CreateRelationId(73777);
        /// <summary>
        /// The <see cref="RelationId" /> for the Category2TextRangeList relation.
		/// </summary>
        public static readonly RelationId Category2TextRangeList = GeneratedCodeHelper.CreateRelationId(172552);
        /// <summary>
        /// The <see cref="RelationId" /> for the CoreTarget relation.
		/// </summary>
        public static readonly RelationId CoreTarget = GeneratedCodeHelper.CreateRelationId(73767);
        /// <summary>
        /// The <see cref="RelationId" /> for the DataContainer relation.
		/// </summary>
        public static readonly RelationId DataContainer = GeneratedCodeHelper.CreateRelationId(73755);

		#endregion
		#endregion

		#region ObjectFrame
        #region Full name

		/// <summary>
        /// The full name of the type (Namespace + "."+ Name).
        /// </summary>
        public static readonly string FullName = "Siemens.Welrator.OpcUa.Model.OpcUaClientCommentCategoryData";
		#endregion
        #region In relations

        /// <summary>
        /// Relations in which the current core object can be the target of the relation.
        /// </summary>
        /// <seealso cref="ICorePropertiesBase.GetInRelations" />
        public static class InRelations
        {
            public static readonly RelationId RelatedObject = GeneratedCodeHelper.CreateRelationId(270339);
            public static readonly RelationId InterfaceItems = GeneratedCodeHelper.CreateRelationId(233997);
            public static readonly RelationId Consumer = GeneratedCodeHelper.CreateRelationId(151588);
            public static readonly RelationId InverseScopedLinkMaintainer = GeneratedCodeHelper.CreateRelationId(151597);
            public static readonly RelationId Provider = GeneratedCodeHelper.CreateRelationId(151586);
            public static readonly RelationId Entry = GeneratedCodeHelper.CreateRelationId(172545);
            public static readonly RelationId Categories = GeneratedCodeHelper.CreateRelationId(73754);
            public static readonly RelationId InvisibleParts = GeneratedCodeHelper.CreateRelationId(73778);
            public static readonly RelationId Parts = GeneratedCodeHelper.CreateRelationId(73774);
            public static readonly RelationId VisibleParts = GeneratedCodeHelper.CreateRelationId(73776);
            public static readonly RelationId Children = GeneratedCodeHelper.CreateRelationId(73729);
            public static readonly RelationId DerivesTo = GeneratedCodeHelper.CreateRelationId(73739);
            public static readonly RelationId IsDerivedFrom = GeneratedCodeHelper.CreateRelationId(73738);
            public static readonly RelationId IsInstanceOf = GeneratedCodeHelper.CreateRelationId(73736);
            public static readonly RelationId IsTypeOf = GeneratedCodeHelper.CreateRelationId(73737);
            public static readonly RelationId Parent = GeneratedCodeHelper.CreateRelationId(73730);
            public static readonly RelationId TRefParent = GeneratedCodeHelper.CreateRelationId(73746);
            public static readonly RelationId TextualReferences = GeneratedCodeHelper.CreateRelationId(73745);
            public static readonly RelationId InverseTarget = GeneratedCodeHelper.CreateRelationId(73756);
            public static readonly RelationId TextCategories = GeneratedCodeHelper.CreateRelationId(73763);
            public static readonly RelationId InverseComment = GeneratedCodeHelper.CreateRelationId(73744);
            public static readonly RelationId References = GeneratedCodeHelper.CreateRelationId(73770);
            public static readonly RelationId ResourceAllocatorObjects = GeneratedCodeHelper.CreateRelationId(73782);
		}
        #endregion

		#endregion
	}
}
