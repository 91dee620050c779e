/*
 * Contract for recording data-mapping and structure changes by interface, node and change id, with
 * an active flag, client name and Stopped event.
 */
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public interface IChangeRecorder : IDisposable
    {
        void RecordDataMappingChange(string interfaceId, string nodeId, string changeId, string changeValue);
        void RecordStructureChange(string interfaceId, string nodeId, string changeId, string changeValue);
        bool RecordingIsActive { get; }
        void SetClientName(string clientName);
        event EventHandler Stopped;
    }
}
