using System;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Conversion;
using Siemens.Welrator.HwConfiguration.Basics.Conversion;


namespace Siemens.Welrator.Evvaza.Communications.Conversion
{
    /// <summary>
    /// The base type for the wizard converter.
    /// </summary>
    internal class OucWizardConnectionsConverterBase : IDlc, IConverter
    {
        #region IDlc interface members

        /// <summary>
        /// This matches "a|b|c|d|e|f" in quotes. Each field may be empty but may not hold "|" or a
        /// quote, so names with either would break the parsing in both passes.
        /// </summary>
        internal static string SplitterRegexProjectSet = "(?:\")((?<LocalTargetId>[^\\|\"]*)\\|(?<LocalSdtDbNumber>[^\\|\"]*)\\|(?<LocalSdtDbId>[^\\|\"]*)\\|(?<RemoteTargetId>[^\\|\"]*)\\|(?<RemoteSdtDbNumber>[^\\|\"]*)\\|(?<RemoteSdtDbId>[^\\|\"]*))(?:\")";

        /// <summary>
        /// Attach to the DLC Manager
        /// </summary>
        /// <param name="workingContext">Instance of IWorkingContext</param>
        /// <returns>Always true!</returns>
        public Boolean Attach(IWorkingContext workingContext)
        {
            // The working context is kept so that derived converters can load services through it.
            // It is null before Attach and after PreDetach.
            this.m_WorkingContext = workingContext;
            return true;
        }

        public PreDetachResults CanUnload
        {
            get { return PreDetachResults.NoObjection; }
        }

        /// <summary>
        /// Returns the class name
        /// </summary>
        public string ClassName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Cloning the DLC
        /// </summary>
        /// <param name="workingContext"></param>
        /// <returns></returns>
        public IDlc Clone(IWorkingContext workingContext)
        {
            // Cloning is not supported. Callers get null.
            return null;
        }

        /// <summary>
        /// Detach from the DLC Manager
        /// </summary>
        public void Detach() { }

        /// <summary>
        /// Post attaching to the DLC Manager.
        /// </summary>
        public void PostAttach() { }

        /// <summary>
        /// Pre detaching from the DLC manager.
        /// </summary>
        public void PreDetach()
        {
            // This clears the context before detach. Later use of WorkingContext sees null, and
            // GetEvvazaConnectionFacade then returns null.
            this.m_WorkingContext = null;
        }

        /// <summary>
        /// Gets the working context.
        /// </summary>
        public IWorkingContext WorkingContext
        {
            get { return this.m_WorkingContext; }
        }

        #endregion

        #region IConverter interface members

        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="objectToConvert">The containing core object.</param>
        /// <param name="info">The provided core info.</param>
        /// <param name="support">The provided converter support.</param>
        /// <param name="context">The provided converter context.</param>
        /// <returns>A value which indicates a successful operation.</returns>
        public virtual Boolean Convert(ICoreObject objectToConvert, IConvertInfo info, IConverterSupport support, IConverterContext context)
        {
            // The base converter reports failure, so only derived converters that override Convert
            // do any work.
            return false;
        }
        #endregion // IConverter interface members

        #region Members

        /// <summary>
        /// The working context.
        /// </summary>
        private IWorkingContext m_WorkingContext;

        #endregion // Members
    } // OucWizardConnectionsConverterBase
}
