using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    /// <summary>
    /// Property page user controls need to support both IPropertyContainer and
    /// MergedPropertyContainer.  The only differences are that we need to create unmergedPropertyContainer
    /// instances and when we clone a property container we need to also clone all the merged
    /// versions of that property container.
    /// </summary>
    public interface IPropertyPageCompatibleContainer
    {
        /// <summary>
        /// Cloning must also cover the merged versions of the container, as the summary states.
        /// </summary>
        IPropertyContainer CloneMerged(IPropertyContainer container);
        void MergeAdapter(IPropertyAdapter adapter);
    }
}
