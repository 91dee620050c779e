/*
 * Base for nodes that carry a single mapping string stored as an extension entry on the underlying
 * node. Reading a mapping inspects the node's extension list, while SetMapping clears every
 * existing entry, registers the new value through the subclass hook and reports each removal and
 * the addition to the change recorder. The node's type definition is resolved lazily from its
 * type-definition reference. The recorder can be swapped only while it is not recording.
 */
using System;
using System.Linq;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects
{
    internal abstract class OpcUaMappingNode<T> : 
        OpcUaNode<T>,
        IOpcUaMappingNode
        where T : UaNode, ISimaticExtensionInformationSource
    {
        /// <summary>
        /// Resolved once, on the first call to TryGetDefinedType, and holds null when the node has
        /// no type-definition reference or it does not resolve to a type.
        /// </summary>
        private readonly Lazy<IOpcUaType> m_Type; // Thread safe

        /// <summary>
        /// Subclasses add the extension entry to their own node, and SetMapping calls this only
        /// after ClearMapping has removed older entries.
        /// </summary>
        protected abstract void RegisterSimaticExtension(string valueValue);

        protected OpcUaMappingNode(T node, UaNodeSet uaNodeSet, IChangeRecorder changeRecorder, IOpcUaPublicDomainObjectsFactory domainObjectsFactory) 
            : base(node, uaNodeSet, domainObjectsFactory)
        {
            if (changeRecorder == null) throw new ArgumentNullException(nameof(changeRecorder));

            this.ChangeRecorder = changeRecorder;

            this.m_Type = new Lazy<IOpcUaType>(() => this.GetOpcUaType(this.Node.TypeDefinitionRef?.RefNodeId));
        }

        protected IChangeRecorder ChangeRecorder { get; private set; }

        public OpcUaMappingStatus TryGetMapping(out OpcUaMapping mapping)
        {
            mapping = null; // First set result no null (nothing found)

            // A null list and an empty list both count as no mapping.
            if (this.Node.SimaticExtensionInformation == null || !this.Node.SimaticExtensionInformation.Any())
                return OpcUaMappingStatus.NoMapping;

            // Two or more entries cannot yield one value, so mapping stays null and the caller
            // gets Ambiguous.
            if (this.Node.SimaticExtensionInformation.Count > 1)
                return OpcUaMappingStatus.Ambiguous;

            string value = this.Node.SimaticExtensionInformation.Single().ExtensionData;
            // A lone entry with null or empty data is treated as absent rather than parsed.
            if (String.IsNullOrEmpty(value))
                return OpcUaMappingStatus.NoMapping;

            mapping = OpcUaMapping.From(value);
            return OpcUaMappingStatus.Success;
        }

        public void ClearMapping()
        {
            // Loops over a ToList copy while the entries are unregistered, and a null list becomes
            // an empty sequence, so nothing is recorded or removed.
            foreach (var extension in this.Node.SimaticExtensionInformation?.ToList() ?? Enumerable.Empty<IWelratorExtensionInformation>())
            {
                // Each removal is recorded before the entry is unregistered, and missing extension
                // data is recorded as the literal NoData.
                this.ChangeRecorder.RecordDataMappingChange(this.Node.FilterId, this.NodeId.ToString(), "RemovedMapping", extension.ExtensionData ?? "NoData");
                this.Node.UnregisterSimaticExtension(extension);
            }
        }

        public void SetMapping(OpcUaMapping mapping)
        {
            if (mapping == null) throw new ArgumentNullException(nameof(mapping));

            // Clearing first leaves exactly one entry afterwards, which TryGetMapping needs in
            // order to return Success instead of Ambiguous.
            this.ClearMapping(); // We only support one Entry here! So we must remove existing entries before (handle as one transaction)
            this.RegisterSimaticExtension(mapping.Value);
            this.ChangeRecorder.RecordDataMappingChange(this.Node.FilterId, this.NodeId.ToString(), "AddedMapping", mapping.Value);
        }

        public bool TryGetDefinedType(out IOpcUaType opcUaType)
        {
            opcUaType = this.m_Type.Value;
            return opcUaType != null;
        }

        /// <summary>
        /// Use this to overwrite the change recorder without loosing the existing data. Required when loading NodeSets before the full model is loaded.
        /// </summary>
        public void OverwriteChangeRecorder(IChangeRecorder changeRecorder)
        {
            if (changeRecorder == null) throw new ArgumentNullException(nameof(changeRecorder));
            // Replacement is refused while the current recorder is recording, so changes from one
            // recording session are not split across two recorders.
            if (this.ChangeRecorder.RecordingIsActive)
                throw new InvalidOperationException("It is not allowed to change an active ChangeRecorder");

            this.ChangeRecorder = changeRecorder;
        }
    }
}
