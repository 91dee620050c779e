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
    internal sealed class IOpcUaClientLanguagesDataImplementation : FixedAttributeSet, IOpcUaClientLanguagesData
    {
        private static readonly AttributeSetId SetOfAttributes = (AttributeSetId)34734135;

        private static class AttributeIndices
        {
            internal const int LocaleID0 = 0;
            internal const int LocaleID1 = 1;
            internal const int LocaleID2 = 2;
            internal const int LocaleID3 = 3;
            internal const int LocaleID4 = 4;
        }

        internal IOpcUaClientLanguagesDataImplementation(ICoreObject myCoreObject)
            : base(myCoreObject, SetOfAttributes)
        {
        }

        public string LocaleID0
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeString(AttributeIndices.LocaleID0);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.LocaleID0, value, true, true, true);
                }
            }
        }
        public string LocaleID1
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeString(AttributeIndices.LocaleID1);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.LocaleID1, value, true, true, true);
                }
            }
        }
        public string LocaleID2
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeString(AttributeIndices.LocaleID2);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.LocaleID2, value, true, true, true);
                }
            }
        }
        public string LocaleID3
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeString(AttributeIndices.LocaleID3);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.LocaleID3, value, true, true, true);
                }
            }
        }
        public string LocaleID4
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeString(AttributeIndices.LocaleID4);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.LocaleID4, value, true, true, true);
                }
            }
        }
    }
}
