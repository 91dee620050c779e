using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    public partial class WizardUtilities
    {
        /// <summary>
        /// The instance DB of the calling block when the instruction is called as a multi-instance in it:
        /// the data block whose InstanceOfName attribute names the caller. Null when there is none.
        /// </summary>
        internal static ICoreObject GetMultiInstanceDb(IWizardPropertyPageSupport support)
        {
            ICoreObject caller = support?.EnvironmentCaller;
            if (caller?.Context == null)
            {
                return null;
            }
            IQueryExpression query = caller.Context.CreateQuery("SELECT db.OBJECTS FROM DERIVED(DataBlock) db");
            using (ICoreObjectCollection dataBlocks = caller.Context.GetCoreObjectCollection(query))
            {
                foreach (ICoreObject dataBlock in dataBlocks)
                {
                    IGenericAttributeSet attributes = dataBlock.GetGenericAttributeSet<IPersistentExpandoData>(false);
                    if (attributes != null && Equals(attributes.GetAttribute("InstanceOfName") as string, caller.Name))
                    {
                        return dataBlock;
                    }
                }
            }
            return null;
        }
    }
}
