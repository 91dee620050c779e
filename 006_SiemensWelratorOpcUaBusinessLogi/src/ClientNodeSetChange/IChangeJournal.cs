/*
 * Recording is started fresh or continued, and either way hands back an IChangeRecorder. Journals
 * are read out per interface id as serialized structure or mapping text, and compared against such
 * text.
 */
using OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ClientNodeSetChange
{
  /// <summary>
  /// interface for the serializeable structure and mapping changes of the client interface.
  /// </summary>
  internal interface IChangeJournal
  {
    bool RecordingIsActive { get; }
    IChangeRecorder StartNewRecording();
    IChangeRecorder ContinueRecording();
    /// <summary>
    /// Returns an IChangeJournal, so merges can be chained.
    /// </summary>
    IChangeJournal MergeContent(IChangeJournal changeJournal);
    string GetSerializedMappingChangeJournalFor(string interfaceId);
    string GetSerializedStructureChangeJournalFor(string interfaceId);
    bool StructureChangesAreEqual(string interfaceId, string serializedInterfaceChanges);
    bool MappingChangesAreEqual(string interfaceId, string serializedInterfaceChanges);
  }
}
