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
    internal sealed class IOpcUaClientSecurityDataImplementation : FixedAttributeSet, IOpcUaClientSecurityData
    {
        private static readonly AttributeSetId SetOfAttributes = (AttributeSetId)34734130;

        private static class AttributeIndices
        {
            internal const int CertificateID = 0;
            internal const int CheckServerCertificate = 1;
            internal const int Password = 2;
            internal const int SecurityMsgMode = 3;
            internal const int SecurityPolicy = 4;
            internal const int TransportProfile = 5;
            internal const int UserIdentityTokenType = 6;
            internal const int UserName = 7;
        }

        internal IOpcUaClientSecurityDataImplementation(ICoreObject myCoreObject)
            : base(myCoreObject, SetOfAttributes)
        {
        }

        public long CertificateID
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeInt64(AttributeIndices.CertificateID);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.CertificateID, value, true, true, true);
                }
            }
        }
        public bool CheckServerCertificate
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeBool(AttributeIndices.CheckServerCertificate);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.CheckServerCertificate, value, true, true, true);
                }
            }
        }
        public string Password
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeString(AttributeIndices.Password);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.Password, value, true, true, true);
                }
            }
        }
        public global::Siemens.Welrator.OpcUa.Model.UASecurityMsgMode SecurityMsgMode
        {
            get
            {
                using (StateEnterForRead())
                {
                    return (global::Siemens.Welrator.OpcUa.Model.UASecurityMsgMode)this.ProtectedGetAttributeEnumInt32(AttributeIndices.SecurityMsgMode);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.SecurityMsgMode, value, true, true, true);
                }
            }
        }
        public global::Siemens.Welrator.OpcUa.Model.UASecurityPolicy SecurityPolicy
        {
            get
            {
                using (StateEnterForRead())
                {
                    return (global::Siemens.Welrator.OpcUa.Model.UASecurityPolicy)this.ProtectedGetAttributeEnumInt32(AttributeIndices.SecurityPolicy);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.SecurityPolicy, value, true, true, true);
                }
            }
        }
        public global::Siemens.Welrator.OpcUa.Model.UATransportProfile TransportProfile
        {
            get
            {
                using (StateEnterForRead())
                {
                    return (global::Siemens.Welrator.OpcUa.Model.UATransportProfile)this.ProtectedGetAttributeEnumInt32(AttributeIndices.TransportProfile);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.TransportProfile, value, true, true, true);
                }
            }
        }
        public global::Siemens.Welrator.OpcUa.Model.UAUserIdentyTokenType UserIdentityTokenType
        {
            get
            {
                using (StateEnterForRead())
                {
                    return (global::Siemens.Welrator.OpcUa.Model.UAUserIdentyTokenType)this.ProtectedGetAttributeEnumInt32(AttributeIndices.UserIdentityTokenType);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.UserIdentityTokenType, value, true, true, true);
                }
            }
        }
        public string UserName
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeString(AttributeIndices.UserName);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.UserName, value, true, true, true);
                }
            }
        }
    }
}
