/*
 * Defines string identifiers for grid and tree-view columns as constants, so code refers to each
 * column through one shared name instead of repeating the literal.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Utilities
{
	internal static class ColumnIdent
	{
		#region Map the message column ids to the "old" browse name

		public const string NodeId = "NodeId";
		public const string AccessLevel = "AccessLevel";
		public const string NodeName = "NodeName";
		public const string Type = "Type";
		public const string Description = "Description";
		public const string LocalData = "LocalData";
		public const string EmptyColumn = "EmptyColumn";
		public const string DataBlockDataType = "DataBlockDataType";
		public const string BrowseName = "BrowseName";
        /// <summary>
        /// The value is "Accessible", not the member name, so code that matches column ids by
        /// string must use that text.
        /// </summary>
        public const string HmiAccessible = "Accessible";
        public const string Value = "Value";
        public const string TrailingColumn = "TrailingColumn";
        public const string ProjectData = "ProjectData";
        public const string DataType = "DataType";
        public const string WriteMask = "WriteMask";
        public const string ValueRank = "ValueRank";
        public const string ArrayDimension = "ArrayDimension";
        /// <summary>
        /// This is a separate id from AccessLevel above, even though both concern the access level.
        /// </summary>
        public const string AccessLevelInt = "AccessLevelInt";
        public const string MinSamplingInterval = "MinSamplingInterval";
        public const string EventNotifier = "EventNotifier";


        /// <summary>
        /// These are column ids for the tree view part of the grid, kept apart from the data column
        /// ids above.
        /// </summary>
        public const string TreeViewStateNodeExtColumn = "TreeViewStateNodeExtColumn";
        public const string TreeViewStateNodeColumn = "TreeViewStateNodeColumn";
        public const string TreeViewNodeColumn = "TreeViewNodeColumn";
        public const string TreeViewEmptyColumn = "TreeViewEmptyColumn";


        #endregion Map the message column ids to the "old" browse name
    }
}
