/*
 * Handles undo/redo, model changes and top-level renames, each given a string-keyed change set,
 * and reports whether it holds a configuration object id.
 */
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IWelratorEditorNotificationHandler
  {
    void UndoRedo(Dictionary<string, object> changeSet);
    void OnModelChange(Dictionary<string, object> changeSet);

    bool ContainsObject(string configurationObjectId);

    void TopLevelRename(Dictionary<string, object> changeSet);
  }
}
