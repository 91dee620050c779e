// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>A transaction: committed once, disposed after.</summary>
    public class Transaction : System.IDisposable
    {
        public bool Committed { get; private set; }

        public void Commit() => Committed = true;

        public void Dispose()
        {
        }
    }
}
