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
    internal sealed class IOpcUaServerConfigurationDataImplementation : FixedAttributeSet, IOpcUaServerConfigurationData
    {
        private static readonly AttributeSetId SetOfAttributes = (AttributeSetId)34734082;

        private static class AttributeIndices
        {
            internal const int IncludeForDownload = 0;
        }

        internal IOpcUaServerConfigurationDataImplementation(ICoreObject myCoreObject)
            : base(myCoreObject, SetOfAttributes)
        {
        }

        public bool IncludeForDownload
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeBool(AttributeIndices.IncludeForDownload);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.IncludeForDownload, value, true, true, true);
                }
            }
        }
    }
}
