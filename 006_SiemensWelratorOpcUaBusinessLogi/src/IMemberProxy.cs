/*
 * Wraps a block interface IMember with its old and new names and local paths, parent and
 * first-level links, its data block and an equality check.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IMemberProxy
  {
    string OldLocalPath { get; }
    string NewLocalPath { get; }
    string Name { get; }
    string OldName { get; }
    IMemberProxy Parent { get; }
    IMemberProxy FirstLevelMember { get; }
    MemberID MemberID { get; }
    ICoreObject GetDataBlock();
    IMemberProxy GetParent();
    bool IsSection { get; }
    bool IsEqual(IMemberProxy member);
    IMember Member { get; }
  }
}
