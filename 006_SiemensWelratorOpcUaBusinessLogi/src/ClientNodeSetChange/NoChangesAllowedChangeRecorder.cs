/*
 * Serves where an IChangeRecorder is required but recording must be refused: both record methods
 * throw InvalidOperationException, RecordingIsActive is always false, and naming, stopping and
 * disposing do nothing.
 */
using System;
using OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ClientNodeSetChange
{
    internal class NoChangesAllowedChangeRecorder : IChangeRecorder
    {
        public void Dispose()
        {
        }
        public void SetClientName(string clientName)
        {
        }

        /// <summary>
        /// Throws on every call whatever the arguments, so any attempt to record a change fails
        /// immediately.
        /// </summary>
        public void RecordStructureChange(string interfaceId, string nodeId, string changeId, string changeValue)
        {
            throw new InvalidOperationException("Changes are not allowed!");
        }

        public void RecordDataMappingChange(string interfaceId, string nodeId, string changeId, string changeValue)
        {
            throw new InvalidOperationException("Changes are not allowed!");
        }

        public void Stop()
        {
        }

        public bool RecordingIsActive
        {
            get { return false; }
        }

        public event EventHandler Stopped;

        protected virtual void OnStopped()
        {
            if (this.Stopped != null)
            {
                this.Stopped.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
