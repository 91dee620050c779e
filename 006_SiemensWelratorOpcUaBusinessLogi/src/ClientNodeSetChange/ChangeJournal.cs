/*
 * Keeps per-interface structure and mapping change lists and hands out recorders that write
 * straight into that shared content object. While a recorder is active, every instance operation
 * except RecordingIsActive throws InvalidOperationException. The flag is set when a recorder is
 * created and cleared by that recorder's Stopped event, so a recorder must be stopped or disposed
 * before the journal can be merged, serialized or compared. Comparison deserializes JSON from the
 * caller and matches it in order against the stored list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;
using Siemens.Welrator.OpcUa.BusinessLogic.ClientNodeSetChange.Implementation;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ClientNodeSetChange
{
    internal class ChangeJournal : IChangeJournal
    {
        private readonly ChangeJournalContent m_ChangeJournalContent = new ChangeJournalContent();
        private bool m_RecordingIsActive;

        /// <summary>
        /// Builds a fresh serializer on each access, with the JSON length limit raised to
        /// int.MaxValue so that large journals are not rejected by the serializer's default limit.
        /// </summary>
        private JavaScriptSerializer Serializer
        {
            get
            {
                return new JavaScriptSerializer()
                {
                    MaxJsonLength = int.MaxValue
                };
            }
        }

        public static IChangeJournal CreateNew()
        {
            return new ChangeJournal();
        }

        /// <summary>
        /// Returns a new journal holding this journal's items followed by the argument's, keyed by
        /// interface, and changes neither source. Only this journal's recording state is checked,
        /// and an argument that is not a ChangeJournal contributes no items.
        /// </summary>
        public IChangeJournal MergeContent(IChangeJournal changeJournal)
        {
            if (changeJournal == null)
            {
                throw new ArgumentNullException("changeJournal");
            }

            CheckForRecordingInactive("MergeContent");

            var newJournal = new ChangeJournal();
            newJournal.m_ChangeJournalContent.AddJournalContent(this.m_ChangeJournalContent);

            var castedJournal = changeJournal as ChangeJournal;
            if (castedJournal != null)
            {
                newJournal.m_ChangeJournalContent.AddJournalContent(castedJournal.m_ChangeJournalContent);
            }

            return newJournal;
        }

        /// <summary>
        /// Discards all recorded content before returning the recorder, whereas ContinueRecording
        /// appends to what is already there.
        /// </summary>
        public IChangeRecorder StartNewRecording()
        {
            CheckForRecordingInactive("StartNewRecording");
            m_ChangeJournalContent.Clear();
            return Record();
        }

        public IChangeRecorder ContinueRecording()
        {
            CheckForRecordingInactive("ContinueRecording");
            return Record();
        }

        /// <summary>
        /// Serializes the current mapping list for the interface; an interface with no recorded
        /// changes yields an empty JSON array.
        /// </summary>
        public string GetSerializedMappingChangeJournalFor(string interfaceId)
        {
            if (interfaceId == null)
            {
                throw new ArgumentNullException("interfaceId");
            }

            CheckForRecordingInactive("GetSerializedMappingChangeJournalFor");
            return Serializer.Serialize(m_ChangeJournalContent.GetMappingChangesFor(interfaceId));
        }

        public string GetSerializedStructureChangeJournalFor(string interfaceId)
        {
            if (interfaceId == null)
            {
                throw new ArgumentNullException("interfaceId");
            }

            CheckForRecordingInactive("GetSerializedStructureChangeJournalFor");
            return Serializer.Serialize(m_ChangeJournalContent.GetStructureChangesFor(interfaceId));
        }

        public bool StructureChangesAreEqual(string interfaceId, string serializedInterfaceChanges)
        {
            if (interfaceId == null)
            {
                throw new ArgumentNullException("interfaceId");
            }

            CheckForRecordingInactive("StructureChangesAreEqual");
            return ChangesAreEqual(m_ChangeJournalContent.GetStructureChangesFor(interfaceId), serializedInterfaceChanges);
        }

        public bool MappingChangesAreEqual(string interfaceId, string serializedInterfaceChanges)
        {
            if (interfaceId == null)
            {
                throw new ArgumentNullException("interfaceId");
            }

            CheckForRecordingInactive("MappingChangesAreEqual");
            return ChangesAreEqual(m_ChangeJournalContent.GetMappingChangesFor(interfaceId), serializedInterfaceChanges);
        }

        public bool RecordingIsActive
        {
            get
            {
                return m_RecordingIsActive;
            }
        }

        private void CheckForRecordingInactive(string method)
        {
            if (m_RecordingIsActive == true)
            {
                throw new InvalidOperationException("Cannot " + method + ", because recording is active.");
            }
        }

        /// <summary>
        /// The recorder receives this journal's own content object, so its records land here
        /// directly. Only one recorder can be open at a time, because the next call finds the flag
        /// set and throws.
        /// </summary>
        private IChangeRecorder Record()
        {
            m_RecordingIsActive = true;
            var changeRecorder = new ChangeRecorder(m_ChangeJournalContent);
            changeRecorder.Stopped += ChangeRecorderStopped;
            return changeRecorder;
        }

        /// <summary>
        /// Clears the flag set in Record and detaches from the stopped recorder, which re-enables
        /// the other operations.
        /// </summary>
        private void ChangeRecorderStopped(object sender, EventArgs e)
        {
            m_RecordingIsActive = false;
            (sender as IChangeRecorder).Stopped -= ChangeRecorderStopped;
        }

        /// <summary>
        /// A null or empty string counts as no changes, so comparing an interface with nothing
        /// recorded against "" gives true. Otherwise items are matched pairwise in order by
        /// ChangeJournalItem's equality, so the same items in a different order compare unequal.
        /// </summary>
        private bool ChangesAreEqual(IList<ChangeJournalItem> myChanges, string serializedInterfaceChanges)
        {
            var interfaceChanges = string.IsNullOrEmpty(serializedInterfaceChanges) ? new List<ChangeJournalItem>() : Serializer.Deserialize<IList<ChangeJournalItem>>(serializedInterfaceChanges);
            return myChanges.SequenceEqual(interfaceChanges);
        }
    }
}
