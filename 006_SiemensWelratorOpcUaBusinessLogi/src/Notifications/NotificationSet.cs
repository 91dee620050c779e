/*
 * Provides string keys and values shared by the code that builds and reads the Dictionary<string,
 * object> change sets carried by notifications such as UndoRedoServerInterfaceNotification. Most
 * properties return their own name as text. The Action entries drop the "Action" prefix, and
 * ActionAddOrChangeAttribute also differs in letter case. Getter-only properties are set once at
 * type initialization and cannot be reassigned.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    /// <summary>
    ///     Collection of UserData constants used in the notifications
    /// </summary>
    internal class NotificationSet
    {
        public static string NotificationType { get; } = "NotificationType";
        public static string ReadOperation { get; } = "ReadOperation";
        public static string Action { get; } = "Action";
        public static string StructuredItems { get; } = "StructuredItems";
        public static string ModelChangeTypes { get; } = "ModelChangeTypes";
        public static string ObjectType { get; } = "ObjectType";
        public static string FolderType { get; } = "FolderType";
        public static string DataBlocks { get; } = "DataBlocks";
        public static string DataBlock { get; } = "DataBlock";
        public static string AttributeOfDatablock { get; } = "AttributeOfDatablock";
        public static string Folder { get; } = "Folder";
        public static string TechnologieObjects { get; } = "TechnologieObjects";
        public static string TechnologieObject { get; } = "TechnologieObject";
        public static string TagTable { get; } = "TagTable";
        public static string Tag { get; } = "Tag";
        public static string Tags { get; } = "Tags";
        public static string WhatToChange { get; } = "WhatToChange";
        public static string ModelChanges { get; } = "ModelChanges";
        public static string CoreObject { get; } = "CoreObject";
        /// <summary>
        /// Key whose value UndoRedoServerInterfaceNotification reads as a List&lt;string&gt; of
        /// configuration ids.
        /// </summary>
        public static string ConfigurationObjectIds { get; } = "ConfigurationObjectIds";
        /// <summary>
        /// The four Action values are the text used under the Action key, not the property names.
        /// </summary>
        public static string ActionAddObject { get; } = "AddObject";
        public static string ActionDeleteObject { get; } = "DeleteObject";
        /// <summary>
        /// The value is "AddOrchangeAttribute" with a lowercase c, and ordinal string comparisons
        /// must use exactly this text.
        /// </summary>
        public static string ActionAddOrChangeAttribute { get; } = "AddOrchangeAttribute";
        public static string ActionUndoRedo { get; } = "UndoRedo";
        public static string AttributeChanged { get; } = "AttributeChanged";
        public static string AttributeAdded { get; } = "AttributeAdded";
        public static string AttributeDeleted { get; } = "AttributeDeleted";
        public static string AttributeChangeEvent { get; } = "AttributeChangeEvent";
    }
}
