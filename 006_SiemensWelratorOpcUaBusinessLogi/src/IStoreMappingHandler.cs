/*
 * Stores mappings after data block and technology object changes: for changed members, for whole
 * blocks or objects, and when they are removed from a dictionary.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IStoreMappingHandler
  {
    void StoreMappingsForMembers(ICoreObject dataBlock, ChangedEventArgs eventArgs);
    void StoreMappingsForDatablocks(ICoreObject dataBlock);
    void StoreMappingsForTechnologyObjects(ICoreObject dataBlock);
    void RemoveDatablockFromDictionaryAndStoreMappings(ICoreObject dataBlock);
    void RemoveTechnologyObjectFromDictionaryAndStoreMappings(ICoreObject dataBlock);
  }
}
