using System;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Lang.Model.Blocks;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// Copy hook that carries a data block's ConnPointGuid attribute over to its copy, remapped to
    /// the copied connection point.
    /// </summary>
    public class WizardIecplCopyHook : IDlc, IIECPLCopyHook, IIecplWholePlcBlockCopyHook
    {
        private IWorkingContext m_WorkingContext;

        #region IDlc interface methods

        public bool Attach(IWorkingContext workingContext)
        {
            this.m_WorkingContext = workingContext;
            return true;
        }
        PreDetachResults IDlc.CanUnload
        {
            get
            {
                return PreDetachResults.Unloadable;
            }
        }

        string IDlc.ClassName
        {
            get
            {
                return this.GetType().FullName;
            }
        }

        IDlc IDlc.Clone(IWorkingContext workingContext)
        {
            return null;
        }

        void IDlc.Detach()
        {
        }

        void IDlc.PostAttach()
        {
        }

        void IDlc.PreDetach()
        {
        }

        IWorkingContext IDlc.WorkingContext
        {
            get
            {
                return this.m_WorkingContext;
            }
        }
        #endregion

        void IIECPLCopyHook.OnCopy(Action action, ICoreObject sourceObject, ICoreObject targetObject, ICopyContext copyContext)
        {
            OnCopy(sourceObject, targetObject, copyContext);
        }

        /// <summary>
        /// Only objects whose type full name is exactly DataBlockData are handled here; every other
        /// block type is ignored.
        /// </summary>
        void IIecplWholePlcBlockCopyHook.OnCopy([NotNull] ICoreObject sourceObject, ICoreObject targetObject, ICopyContext copyContext)
        {
            if (sourceObject == null)
            {
                throw new ArgumentNullException("sourceObject");
            }

            if (!sourceObject.GetObjectType().FullName.Equals("Siemens.Welrator.Lang.Model.Blocks.DataBlockData"))
            {
                return;
            }

            OnCopy(sourceObject, targetObject, copyContext);
        }

        /// <summary>
        /// Leaves the target untouched when there is no target, the source has no ConnPointGuid, or
        /// that GUID resolves to no instance.
        /// </summary>
        private static void OnCopy(ICoreObject sourceObject, ICoreObject targetObject, ICopyContext copyContext)
        {
            if (targetObject == null)
            {
                return;
            }

            IGenericAttributeSet sourceGeneric =
                sourceObject.GetGenericAttributeSet<IExpandoInformationData>(false);
            string connPointGuidOfSource = sourceGeneric.GetAttribute("ConnPointGuid") as string;
            if (string.IsNullOrEmpty(connPointGuidOfSource))
            {
                return;
            }

            // new Guid throws FormatException if the stored string is not a valid GUID.
            ICoreObject connPointOfSource = (sourceObject.Context.LookupInstanceByGuid(
                new Guid(connPointGuidOfSource))).FirstOrDefault();
            if (connPointOfSource == null)
            {
                return;
            }

            IGenericAttributeSet targetGeneric =
                targetObject.GetGenericAttributeSet<IExpandoInformationData>(false);
            // Without a copy context, or when the connection point was not copied along, the
            // target gets an empty ConnPointGuid rather than the source's.
            ICoreObject connPointOfTarget = copyContext?.GetCopy(connPointOfSource);
            targetGeneric.SetAttribute("ConnPointGuid", connPointOfTarget?.Guid.ToString() ?? "");
        }
    }
}
