// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberList : System.Collections.Generic.IEnumerable<IMember>
    {
        IMember this[string name] { get; }
        IMember this[int index] { get; }
        int Count { get; }
        int IndexOf(IMember member);
        void ForEach(System.Action<IMember> action);
        dynamic ForEach(params object[] args);
        dynamic Remove(params object[] args);
    }
}
