// Part of the stand-in for the host framework.


namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyContainerMerger
    {
        void Add(string keyName, IPropertyContainerExtender propertyContainer);
        void Remove(string keyName);
        bool IsUsed(string keyName);
    }
}
