namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    /// <summary>
    /// The initial value service is designed for wrapping initial value for the databinding object
    /// </summary>
    internal sealed class InitialValueService : Tech.TechModules.DataBinding.IInitialValue
    {
        /// <summary>
        /// Held as given and returned unchanged by InitialValue; null is accepted and passed
        /// through to the binding.
        /// </summary>
        private readonly object m_Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="InitialValueService"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public InitialValueService(object value)
        {
            m_Value = value;
        }
        /// <summary>
        /// Gets the initial value, e.g. default value for combo box
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public object InitialValue { get { return m_Value; } }
    }
}
