/*
 * Extends the storage entry with a configured connection point. An entry counts as new only when
 * it has neither a block nor a connection point. When it has a connection point, it shows that
 * point's name.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.Utilities;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes
{
    public sealed class WizardListElementStorageConnPoint : WizardListElementStorage
    {
        public override bool IsNew
        {
            get { return ConnPoint == null && base.IsNew; }
        }

        internal ICoreObject ConnPoint { get; }

        public WizardListElementStorageConnPoint(ICoreObject udt, ICoreObject connPoint) : base(udt)
        {
            ConnPoint = connPoint;
        }

        public WizardListElementStorageConnPoint(string name) : base(name)
        {
        }

        /// <summary>
        /// ConnPoint is copied only when the source is also of this type; a plain entry leaves it
        /// null.
        /// </summary>
        public WizardListElementStorageConnPoint(IWizardListElementStorage elementStorage) : base(elementStorage)
        {
            var listElementStorageConnPoint = elementStorage as WizardListElementStorageConnPoint;
            if (listElementStorageConnPoint == null)
            {
                return;
            }

            ConnPoint = listElementStorageConnPoint.ConnPoint;
        }

        /// <summary>
        /// The ConnName attribute of the connection point takes precedence over the block name.
        /// </summary>
        public override string ToString()
        {
            if (ConnPoint != null)
            {
                return WizardAttributeUtilities.GetPersistentExpandoAttributeValue(
                    ConnPoint, "ConnName")
                    .ToString();
            }

            return base.ToString();
        }
    }
}
