using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Resources;
using System;
using JetBrains.Annotations;

namespace Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor
{
    /// <summary>
    /// Defines the <see cref="NodeClassAdapter" />
    /// </summary>
    [UsedImplicitly]
    internal class NodeClassAdapter : PropertyAdapterCore, IPropertyValidateValue
    {
        /// <summary>
        /// Gets or sets a value indicating whether HasInvalidNodeIdWarning
        /// </summary>
        public bool HasInvalidNodeIdWarning { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsInvalidMethod
        /// </summary>
        public bool IsInvalidMethod { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeClassAdapter"/> class.
        /// </summary>
        /// <param name="row">The row<see cref="IBrowsable"/></param>
        /// <param name="node">The node<see cref="IDataNode"/></param>
        public NodeClassAdapter(IBrowsable row, IDataNode node)
            : base(row, node)
        {
        }
        protected override TypeConverter GetTypeConverter()
        {
            return new StringConverter();
        }

        /// <summary>
        /// Binds to the node's "NodeName" property, the same name the ServerEditor adapter uses.
        /// </summary>
        protected override string GetPropertyName()
        {
            return "NodeName";
        }

        protected override Type GetPropertyType()
        {
            return typeof(string);
        }

        protected override Type GetServiceType()
        {
            return typeof(NodeClassAdapter);
        }

        /// <summary>
        /// The GetService
        /// </summary>
        /// <param name="serviceType">The serviceType<see cref="Type"/></param>
        /// <returns>The <see cref="object"/></returns>
        public override object GetService(Type serviceType)
        {
            // Answering IPropertyValidateValue with this adapter routes grid edits through
            // ValidateValue. This is how the externally set flags reach the grid.
            if (serviceType == typeof(IPropertyValidateValue))
                return this;
            return base.GetService(serviceType);
        }

        /// <summary>
        /// The ValidateValue
        /// </summary>
        /// <param name="inputValue">The inputValue<see cref="object"/></param>
        /// <param name="typeContext">The typeContext<see cref="ITypeDescriptorContext"/></param>
        /// <param name="cultureInfo">The cultureInfo<see cref="CultureInfo"/></param>
        /// <param name="errorInfo">The errorInfo<see cref="IErrorInfo"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            // The state is reset first, so a warning from an earlier check disappears once both
            // flags are cleared.
            errorInfo.ErrorState = ErrorState.None;

            // The entered value is never examined, and only the two flags decide the result. The
            // node-id warning wins: when both flags are set, only its message is shown.
            if (HasInvalidNodeIdWarning)
            {
                // The state is a warning rather than an error, yet the method still returns false,
                // so the value is reported as not valid.
                errorInfo.ErrorState = ErrorState.Warning;
                errorInfo.ErrorDescription = Resources.Feedback.ClientInterface_ConsistencyCheck_InvalidNodeId_General;
                return false;
            }

            // Reached only when the node-id flag is clear.
            if (IsInvalidMethod)
            {
                errorInfo.ErrorState = ErrorState.Warning;
                errorInfo.ErrorDescription = Resources.Feedback.ClientInterface_ConsistencyCheck_InvalidMethod_Rollout;
                return false;
            }

            // On success only the state is reset, at the top of the method. ErrorDescription keeps
            // whatever it held before.
            return true;
        }
    }
}
