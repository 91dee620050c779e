using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base
{
  /// <summary>
  /// keeps the local data (the PLC paths) of the nodes of a server interface built from PLC data in step
  /// with renamed or removed data blocks and members
  /// </summary>
  public class LocalDataMappingService
  {
    private readonly string m_ConfigurationObjectId;
    private readonly IOpcUaService m_OpcUaService;

    public LocalDataMappingService(string configurationObjectId, IOpcUaService opcUaService)
    {
      m_ConfigurationObjectId = configurationObjectId;
      m_OpcUaService = opcUaService;
    }

    /// <summary>
    /// a data block was renamed: the paths into the block start with its new name
    /// </summary>
    public void AdjustLocalDataMappingForDatablocks(string newDbName, string oldDbName, string dataBlockId, string configurationObjectId)
    {
      foreach (UaDataNode node in MappedNodes(configurationObjectId).Where(n => StartsWithBlock(n.LocalData, oldDbName)))
      {
        node.ChangeDataBlock(newDbName);
      }
    }

    /// <summary>
    /// a member of a data block changed (renamed): paths through the old member name follow the new one
    /// </summary>
    public void AdjustLocalDataMappingForMembers(string localPath, string dataBlockId, ChangedEventArgs eventArgs, string configurationObjectId)
    {
      AdjustPath(localPath, eventArgs, configurationObjectId);
    }

    /// <summary>
    /// a struct member of a data block changed: paths below it follow
    /// </summary>
    public void AdjustLocalDataMappingForStructs(string localPath, string dataBlockId, ChangedEventArgs eventArgs, string configurationObjectId)
    {
      AdjustPath(localPath, eventArgs, configurationObjectId);
    }

    /// <summary>
    /// an array of a data block changed: the element paths are kept, the nodes are revalidated by the
    /// consistency check
    /// </summary>
    public void AdjustLocalDataMappingForArrays(string dataBlockId, ChangedEventArgs eventArgs, string configurationObjectId)
    {
      AdjustPath(null, eventArgs, configurationObjectId);
    }

    /// <summary>
    /// a data block was deleted: the nodes that pointed into it lose their local data
    /// </summary>
    public void RemoveLocalDataMappings(string dataBlockId, string dbName)
    {
      foreach (UaDataNode node in MappedNodes(m_ConfigurationObjectId).Where(n => StartsWithBlock(n.LocalData, dbName)))
      {
        node.ChangeLocalPath(string.Empty);
      }
    }

    private void AdjustPath(string localPath, ChangedEventArgs eventArgs, string configurationObjectId)
    {
      string oldPath = eventArgs?.OldName;
      string newPath = eventArgs?.NewName;
      if (string.IsNullOrEmpty(oldPath) || string.IsNullOrEmpty(newPath))
      {
        return;
      }
      if (!string.IsNullOrEmpty(localPath))
      {
        oldPath = localPath + "." + oldPath;
        newPath = localPath + "." + newPath;
      }
      foreach (UaDataNode node in MappedNodes(configurationObjectId))
      {
        node.UpdateLocalPath(oldPath, newPath);
      }
    }

    private IEnumerable<UaDataNode> MappedNodes(string configurationObjectId)
    {
      var listNodeService = m_OpcUaService?.ServiceFactory?.GetService<IServerInterfaceListNodeService>();
      var listHandler = listNodeService?.TryFindSimaticList(configurationObjectId ?? m_ConfigurationObjectId);
      return Flatten(listHandler?.GetListNodes().OfType<UaDataNode>() ?? Enumerable.Empty<UaDataNode>()).Where(n => !string.IsNullOrEmpty(n.LocalData)).ToList();
    }

    private static IEnumerable<UaDataNode> Flatten(IEnumerable<UaDataNode> nodes)
    {
      foreach (UaDataNode node in nodes)
      {
        yield return node;
        foreach (UaDataNode child in Flatten(node.Children ?? Enumerable.Empty<UaDataNode>()))
        {
          yield return child;
        }
      }
    }

    private static bool StartsWithBlock(string path, string dbName)
    {
      return !string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(dbName)
        && (path.StartsWith(dbName + ".") || path.StartsWith("\"" + dbName + "\"") || path == dbName);
    }
  }
}
