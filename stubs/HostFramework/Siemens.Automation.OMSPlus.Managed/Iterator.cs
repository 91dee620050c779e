// Part of the stand-in for the host framework.
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>Walks the values of an object of the controller's object model.</summary>
    public class Iterator
    {
        public dynamic CurrentObject { get; set; }
        public dynamic InitForEachChildIterator(params object[] args) => null;
        public dynamic Next(params object[] args) => null;
    }
}
