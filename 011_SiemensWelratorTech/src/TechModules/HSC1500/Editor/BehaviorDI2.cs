namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// Description of BehaviorDI2.
    /// </summary>
    internal class BehaviorDI2 : BehaviorDI0
    {
        #region Protected Properties

        /// <summary>
        /// Gets number of DI: starting with 0
        /// </summary>
        protected override int Index { get { return 2; } }

        #endregion
    }
}
