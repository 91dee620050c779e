/*
 * Writes changes into the ChangeJournalContent it was handed, stamping each with the current
 * client name, until it is stopped. Stop or Dispose ends recording once and raises Stopped a
 * single time; after that the record methods throw InvalidOperationException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ClientNodeSetChange.Implementation
{
    internal class ChangeRecorder : IChangeRecorder
    {
        private readonly ChangeJournalContent m_ChangeJournalContent;
        /// <summary>
        /// Stays empty until SetClientName is called; each change records the value current at the
        /// moment it is recorded.
        /// </summary>
        private string m_ClientName = string.Empty;

        public ChangeRecorder(ChangeJournalContent changeJournalContent)
        {
            if (changeJournalContent == null)
            {
                throw new ArgumentNullException("changeJournalContent");
            }

            this.m_ChangeJournalContent = changeJournalContent;
            this.RecordingIsActive = true;
        }

        public bool RecordingIsActive
        {
            get;
            private set;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:V‰lidate arguments of public methods", MessageId = "0", Justification = "Checked in base"), SuppressMessage("Microsoft.Design", "CA1062:V‰lidate arguments of public methods", MessageId = "1", Justification = "No specification of argument ranges")]
        public event EventHandler Stopped;

        /// <summary>
        /// Not guarded by the recording state, so the name can be changed even after Stop; it
        /// affects only changes recorded afterwards.
        /// </summary>
        public void SetClientName(string clientName)
        {
            if (clientName == null)
            {
                throw new ArgumentNullException("clientName");
            }

            m_ClientName = clientName;
        }

        public void RecordStructureChange(string interfaceId, string nodeId, string changeId, string changeValue)
        {
            CheckForRecordingActive();
            m_ChangeJournalContent.AddStructureChange(this.m_ClientName, interfaceId, nodeId, changeId, changeValue);
        }

        public void RecordDataMappingChange(string interfaceId, string nodeId, string changeId, string changeValue)
        {
            CheckForRecordingActive();
            m_ChangeJournalContent.AddMappingChange(this.m_ClientName, interfaceId, nodeId, changeId, changeValue);
        }

        /// <summary>
        /// The active check makes repeated Stop or Dispose calls harmless: only the first raises
        /// Stopped, which lets the owning journal clear its own flag.
        /// </summary>
        public void Stop()
        {
            if (this.RecordingIsActive == true)
            {
                this.RecordingIsActive = false;
                this.OnChangeReporterStopped();
            }
        }

        public void Dispose()
        {
            this.Stop();
        }

        private void OnChangeReporterStopped()
        {
            if (this.Stopped != null)
            {
                this.Stopped.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called before every write so that a recorder kept after Stop cannot add to a journal
        /// that is readable again.
        /// </summary>
        private void CheckForRecordingActive()
        {
            if (this.RecordingIsActive == false)
            {
                throw new InvalidOperationException("State error: Adding to the journal is not allowed anymore! Recording is not active anymore.");
            }
        }
    }
}
