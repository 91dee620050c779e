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
    internal sealed class IOpcUaClientConnectionDataImplementation : FixedAttributeSet, IOpcUaClientConnectionData
    {
        private static readonly AttributeSetId SetOfAttributes = (AttributeSetId)34734083;

        private static class AttributeIndices
        {
            internal const int ConnectionName = 0;
            internal const int ConnectionTimeout = 1;
            internal const int DNSServerAddress = 2;
            internal const int MonitorTime = 3;
            internal const int ServerAddress = 4;
            internal const int ServerPath = 5;
            internal const int ServerPort = 6;
        }

        internal IOpcUaClientConnectionDataImplementation(ICoreObject myCoreObject)
            : base(myCoreObject, SetOfAttributes)
        {
        }

        public string ConnectionName
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeString(AttributeIndices.ConnectionName);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.ConnectionName, value, true, true, true);
                }
            }
        }
        public int ConnectionTimeout
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeInt32(AttributeIndices.ConnectionTimeout);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.ConnectionTimeout, value, true, true, true);
                }
            }
        }
        public string DNSServerAddress
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeString(AttributeIndices.DNSServerAddress);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.DNSServerAddress, value, true, true, true);
                }
            }
        }
        public int MonitorTime
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeInt32(AttributeIndices.MonitorTime);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.MonitorTime, value, true, true, true);
                }
            }
        }
        public string ServerAddress
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeString(AttributeIndices.ServerAddress);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.ServerAddress, value, true, true, true);
                }
            }
        }
        public string ServerPath
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeString(AttributeIndices.ServerPath);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.ServerPath, value, true, true, true);
                }
            }
        }
        public int ServerPort
        {
            get
            {
                using (StateEnterForRead())
                {
                    return this.ProtectedGetAttributeInt32(AttributeIndices.ServerPort);
                }
            }
            set
            {
                using (StateEnterForWrite())
                {
                    ProtectedSetAttribute(AttributeIndices.ServerPort, value, true, true, true);
                }
            }
        }
    }
}
