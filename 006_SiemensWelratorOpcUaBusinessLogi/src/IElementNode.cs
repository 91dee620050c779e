/*
 * A node of a browsable element tree, classified by many Is* flags covering folders, objects,
 * structs, arrays, variables, methods and their argument sections, tags, blocks, software units
 * and UDTs. It gives names, paths, data type, value, icon, access level and children, and reaches
 * its parent and root folder. It can create an interface list handler, optionally limited to given
 * valid types.
 */
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.Base.Types;
using static Siemens.Welrator.OpcUa.Base.Types.UaVariable;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IElementNode : IServiceProvider
  {
    bool IsFolder { get; }
    bool IsObject { get; }
    bool IsStruct { get; }
    bool IsArray { get; }
    bool IsVariable { get; }
    bool IsMethod { get; }
    bool IsArgument { get; }
    bool IsInputArgument { get; }
    bool IsOutputArgument { get; }
    bool IsInOutArgument { get; }
    bool IsMethodSection { get; }
    bool IsInputArgumentSection { get; }
    bool IsOutputArgumentSection { get; }
    bool IsVirtualMethodFolder { get; }
    string QuotedNamePath { get; }

    bool IsTagConstant { get; }
    bool IsTag { get; }
    bool IsTagTable { get; }
    bool IsTagFolder { get; }
    bool IsProgramBlockFolder { get; }
    IDataNode ParentDataNode { get; }
    bool IsDataBlock { get; }
    bool IsTechnologyObject { get; }
    string TrimmedNodeName { get; }
    /// <summary>
    /// Returns a plain string, while LocalData returns a MultiLanguageString.
    /// </summary>
    string VirtualLocalData();
    MultiLanguageString LocalData();
    string DataBlockDataType();
    string Value();
    string FolderType();

    bool HasChildren();
    Type GetElementype();

    object GetParent();
    object GetRootFolder();
    string GetRootFoldersName();
    bool IsHmiAccessible();

    IEnumerable<IElementNode> GetChildren();

    IInterfaceListHandler CreateInterfaceListHandler();
    /// <summary>
    /// validTypes is marked NotNull, so callers pass an array, possibly empty, and not null.
    /// </summary>
    IInterfaceListHandler CreateInterfaceListHandler([NotNull] string[] validTypes);

    ImageResource GetIcon();
    /// <summary>
    /// Dimensions are held as uint values, like the LidPath below.
    /// </summary>
    uint[] ArrayDimensions { get; }
    bool IsUnion { get; }
    bool IsValid { get; }
    string WelratorDataType { get; }
    string CoreObjectId { get; }
    string FullName { get; }
    uint[] LidPath { get; }

    /// <summary>
    /// Takes an untyped item, and GetElementNode returns an untyped object, so callers must cast.
    /// </summary>
    void UpdateElementNode(object item);

    object GetElementNode();

    AccessLevelT NodeAccessLevel { get; }
    bool IsSoftwareUnit { get; }
    bool IsSoftwareUnitsFolder { get; }
    bool IsUaMethodInParameter { get; }
    bool IsUaMethodOutParameter { get; }
    bool IsUdt { get; }
  }
}
