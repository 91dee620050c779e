namespace PEOFGC.Siemens.Simatic.OpcUa.Model
{
    #region Using Directives     
    using System.CodeDom.Compiler;

    using global::Siemens.Automation.ObjectFrame;
    using global::Siemens.Automation.ObjectFrame.Meta;
    using global::Siemens.Automation.ObjectFrame.Private;
    using global::Siemens.Welrator.OpcUa.Model;
    #endregion

    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    internal sealed class IOpcUaContainerDataImplementation : FixedAttributeSet, IOpcUaContainerData
    {
        private static readonly AttributeSetId SetOfAttributes = (AttributeSetId)34734080;

        private static class AttributeIndices
        {
            internal const int EditorSettings = 0;
        }

        internal IOpcUaContainerDataImplementation(ICoreObject myCoreObject)
            : base(myCoreObject, SetOfAttributes)
        {
        }

        public CoreXmlBlob EditorSettings
        {
            get
            {
                using (StateEnterForRead())
                {
                    return (CoreXmlBlob)this.ProtectedGetAttribute(AttributeIndices.EditorSettings);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.EditorSettings, value, true, true, true);
                }
            }
        }
    }
}
