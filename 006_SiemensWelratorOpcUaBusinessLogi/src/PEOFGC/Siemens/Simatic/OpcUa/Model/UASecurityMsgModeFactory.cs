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
    internal sealed class UASecurityMsgModeFactory : IEnumerationFactory
    {
        #region IEnumerationFactory members
        /// <summary>
        /// Creates an <see cref="UASecurityMsgMode" />.
        /// </summary>
        /// <param name="value">The integer value.</param>
        /// <returns>
        /// An instance of the enumeration.
        /// </returns>
        public object CreateEnumeration(int value)
        {
            return (UASecurityMsgMode)value;
        }
        #endregion
    }

    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    internal sealed class UASecurityPolicyFactory : IEnumerationFactory
    {
        #region IEnumerationFactory members
        /// <summary>
        /// Creates an <see cref="UASecurityPolicy" />.
        /// </summary>
        /// <param name="value">The integer value.</param>
        /// <returns>
        /// An instance of the enumeration.
        /// </returns>
        public object CreateEnumeration(int value)
        {
            return (UASecurityPolicy)value;
        }
        #endregion
    }

    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    internal sealed class UATransportProfileFactory : IEnumerationFactory
    {
        #region IEnumerationFactory members
        /// <summary>
        /// Creates an <see cref="UATransportProfile" />.
        /// </summary>
        /// <param name="value">The integer value.</param>
        /// <returns>
        /// An instance of the enumeration.
        /// </returns>
        public object CreateEnumeration(int value)
        {
            return (UATransportProfile)value;
        }
        #endregion
    }

    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    internal sealed class UAUserIdentyTokenTypeFactory : IEnumerationFactory
    {
        #region IEnumerationFactory members
        /// <summary>
        /// Creates an <see cref="UAUserIdentyTokenType" />.
        /// </summary>
        /// <param name="value">The integer value.</param>
        /// <returns>
        /// An instance of the enumeration.
        /// </returns>
        public object CreateEnumeration(int value)
        {
            return (UAUserIdentyTokenType)value;
        }
        #endregion
    }
}
