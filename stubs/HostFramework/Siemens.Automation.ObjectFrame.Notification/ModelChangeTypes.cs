// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Notification
{
    [Flags]
    public enum ModelChangeTypes
    {
        None = 0,
        New = 1,
        Deleted = 2,
        Particle = 4,
        ATTRIBUTES = 1,
        Add = 2,
        Added = 4,
        All = New | Deleted | Particle | ObjectName | AttributeChanged | Attributes | Change | DERIVEDTYPE | LinkAdded | LinkChanged | LinkDeleted | ModelReinitialized | NewObjectAdded | ObjectChanged | ObjectDeleted | ObjectInserted | ObjectRemoved | Relations | RemoveLastReference | SimpleAttributeChanged | SimpleAttributeDeleted | UndoRedoDelete | UndoRedoFinished | VARIABLETYPE | GetChildren,
        AttributeChanged = 16,
        Attributes = 32,
        Change = 64,
        DERIVEDTYPE = 128,
        LinkAdded = 512,
        LinkChanged = 1024,
        LinkDeleted = 2048,
        ModelReinitialized = 4096,
        NewObjectAdded = 8192,
        ObjectChanged = 16384,
        ObjectDeleted = 32768,
        ObjectInserted = 65536,
        ObjectRemoved = 131072,
        Relations = 262144,
        RemoveLastReference = 524288,
        SimpleAttributeChanged = 1048576,
        SimpleAttributeDeleted = 2097152,
        UndoRedoDelete = 4194304,
        UndoRedoFinished = 8388608,
        VARIABLETYPE = 16777216,

        Attribute = 1,
        LinkModified = 2,
        LinkRemoved = 4,
        ObjectName = 8,
        ObjectCreated = 32,
        Compiled = 64,
        Deletion = Deleted,
        GetChildren = 67108864
    }
}
