namespace PEOFGC.Siemens.Simatic.OpcUa.Model
{
    #region Using Directives     
    using System.CodeDom.Compiler;

    using global::Siemens.Automation.ObjectFrame;
    using global::Siemens.Automation.ObjectFrame.Meta;
    using global::Siemens.Automation.ObjectFrame.Private;
	using global::Siemens.Welrator.OpcUa.Model;
    #endregion

    /// <summary>
    /// The factory for creation of <see cref="IOpcUaClientSecurityDataImplementation"/>s.
    /// </summary>
    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    internal sealed class IOpcUaClientSecurityDataFactory : IAttributeSetFactory
    {
       #region IAttributeSetFactory members

        /// <summary>
        /// Creates an <see cref="IAttributeSet" />.
        /// </summary>
        /// <param name="obj">The <see cref="ICoreObject" /> for which an <see cref="IAttributeSet" /> is requested.</param>
        /// <returns>
        /// A non-null attribute set.
        /// </returns>
        public IAttributeSet CreateAttributeSet(ICoreObject obj)
        {
            return new IOpcUaClientSecurityDataImplementation(obj);
        }

        #endregion
    }
}
