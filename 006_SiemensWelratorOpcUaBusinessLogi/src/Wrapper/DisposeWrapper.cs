/*
 * Wraps an action as an IDisposable that runs it at most once; NoOp is one shared instance whose
 * action does nothing.
 */
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper
{
    internal class DisposeWrapper : IDisposable
    {
        public static readonly IDisposable NoOp = new DisposeWrapper(() =>
        {
        });

        private readonly Action OnDispose;

        private bool Disposed;

        public DisposeWrapper(Action onDispose)
        {
            this.OnDispose = onDispose;
        }

        public void Dispose() {
            if (this.Disposed) {
                return;
            }

            // The flag is set before the action runs, so a re-entrant or failing call never runs
            // it again.
            this.Disposed = true;
            this.OnDispose.Invoke();
        }
    }
}
