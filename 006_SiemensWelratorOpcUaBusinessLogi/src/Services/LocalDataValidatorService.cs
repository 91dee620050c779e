/*
 * Checks whether an OPC UA node and a structure item describe the same data type, and renders
 * structure item types as text. The interface method validates its inputs, then creates a fresh
 * ConsistencyChecker that wraps the OPC UA side and the structure item side in ICcItem adapters.
 * CompareAll walks both trees in step, checking base types, struct members, array dimensions and
 * value rank, and records the error with the largest enum value in ErrorInfo. The checker's
 * UaMapper is shared by all adapters and must be set by a Compare overload before any base type is
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.DomainServices.StructureProvider.TypeSystem;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal class LocalDataValidatorService : ILocalDataValidatorService
    {
        private const int m_Level = 8;

        private const string s_Struct = "Struct";
        private const string s_Array = "Array";
        private const string s_LocalizedText = "LocalizedText";
        private const string s_String = "String";
        private const string s_InputArgument = "INPUTARGUMENTS";
        private const string s_OutputArgument = "OUTPUTARGUMENTS";
        private const string s_TagUsertTypeData = "Siemens.Welrator.Lang.Model.Blocks.UserTypeData";
        private const string s_Union = "Union_";

        public LocalDataValidatorService(IServiceFactory serviceFactory)
        {
        }

        /// <summary>
        /// Returns true only when both inputs pass IsValid and the checker reports NoError. On
        /// invalid input it returns false while errorType stays NoError, so callers must read the
        /// return value and not only errorType.
        /// </summary>
        bool ILocalDataValidatorService.IsDataTypeFromNodeAndStructureItemTheSame(IStructureItem structureItem, IDataNode node, out ErrorTypeConsistencyCheck errorType)
        {
            errorType = ErrorTypeConsistencyCheck.NoError;
            if (!this.IsValid(structureItem, node))
            {
                return false;
            }

            var checker = new ConsistencyChecker();
            errorType = checker.Compare(node, structureItem);
            return errorType == ErrorTypeConsistencyCheck.NoError;
        }

        bool ILocalDataValidatorService.IsDataTypeFromNodeAndTagTheSame(IBLTag item, IDataNode node, out ErrorTypeConsistencyCheck errorType)
        {
            errorType = ErrorTypeConsistencyCheck.NoError;
            return true;
        }

        /// <summary>
        /// Wraps the instance in a new UaDataNode and returns that node's WelratorNodeTypeStr.
        /// </summary>
        public static string GetOpcUaDatatype(UaInstance uaInstance)
        {
            return LocalDataValidatorService.EvaluateWelratorString(uaInstance);
        }

        /// <summary>
        /// Renders the item's type as text and reports its kind through dataTypeToCheck. Arrays are
        /// tested first, then elementary, string and struct types. A null item, or any other kind,
        /// yields an empty string with Unknown.
        /// </summary>
        public static string GetStructureItemDataType(IStructureItem structureItem, out DataTypeToCheck dataTypeToCheck)
        {
            dataTypeToCheck = DataTypeToCheck.Unknown;

            if (structureItem == null)
            {
                return string.Empty;
            }

            if (structureItem.DataType.IsArray)
            {
                var arrayDataType = structureItem.DataType.Array;
                var bounds = arrayDataType.Bounds;

                // Counts down the remaining bounds so that a comma goes between bounds but not
                // after the last one. For bounds 0..9 and 1..3 over Int, the result is
                // "Array[0..9,1..3] of Int".
                var loop = bounds.Count;

                var sB = new StringBuilder();
                sB.Append("Array[");
                foreach (var bound in bounds)
                {
                    sB.Append(bound.Lower);
                    sB.Append("..");
                    sB.Append(bound.Upper);

                    if (--loop > 0)
                    {
                        sB.Append(",");
                    }
                }

                sB.Append("] of ");

                // The element type comes from the innermost non-array type, so nested arrays show
                // only their outer bounds here.
                sB.Append(LocalDataValidatorService.EvaulateArrayType(arrayDataType));

                dataTypeToCheck = DataTypeToCheck.Array;

                return sB.ToString();
            }

            if (structureItem.DataType.IsElementary)
            {
                dataTypeToCheck = DataTypeToCheck.Ordinary;
                return structureItem.DataType.CtsDataType.Name;
            }

            if (structureItem.DataType.IsString)
            {
                dataTypeToCheck = DataTypeToCheck.Ordinary;
                return ((ICtsDataType)structureItem.DataType.String).Name;
            }

            if (structureItem.DataType.IsStruct)
            {
                dataTypeToCheck = DataTypeToCheck.Struct;

                // A struct that is not user-defined reports its own struct name. A user-defined
                // one goes through UserDefinedDataType, which returns an empty string unless the
                // user-defined type is itself a struct.
                if (!IsUserDefined(structureItem))
                {
                    return structureItem.DataType.Struct.Name;
                }

                return UserDefinedDataType(structureItem);
            }

            return string.Empty;
        }

        private static string EvaluateWelratorString(UaInstance instance)
        {
            var uaNode = new UaDataNode(instance);
            var welratorDataType = uaNode.WelratorNodeTypeStr;
            return welratorDataType;
        }

        /// <summary>
        /// Both arguments must be non-null. A UaDataSimaticNode is accepted as it is. Any other
        /// node must be a UaDataNode carrying a UaInstance, because the checker's instance path
        /// reads that instance.
        /// </summary>
        private bool IsValid(IStructureItem item, IDataNode node)
        {
            if (item == null)
            {
                return false;
            }

            if (node == null)
            {
                return false;
            }

            var uaNode = node as UaDataNode;

            if (this.IsWelratorNode(node))
            {
                return true;
            }

            if (uaNode?.UaInstance == null)
            {
                return false;
            }

            return true;
        }

        private bool IsWelratorNode(IDataNode node)
        {
            return node is UaDataSimaticNode;
        }

        private static string UserDefinedDataType(IStructureItem structureItem)
        {
            var userDefined = structureItem.DataType.GetService<IUserDefinedDataType>();

            if (!(userDefined?.IsUserDefinedType ?? false))
            {
                return string.Empty;
            }

            if (!userDefined.IsStruct)
            {
                return string.Empty;
            }

            return userDefined.Struct.Name;
        }

        private static bool IsUserDefined(IStructureItem structureItem)
        {
            var userDefined = structureItem.DataType.GetService<IUserDefinedDataType>();
            return (userDefined?.IsUserDefinedType ?? false);
        }

        /// <summary>
        /// Walks down nested array element types until it reaches a struct or a type with a CTS
        /// data type, and returns that name. A missing type, or any other kind, ends the walk with
        /// an empty string. Struct is tested before HasCtsDataType, so an array of structs yields
        /// the struct name.
        /// </summary>
        private static string EvaulateArrayType(IArrayDataType arrayDataType)
        {
            var type = arrayDataType;
            while (true)
            {
                if (type?.Type == null)
                {
                    return string.Empty;
                }

                if (type.Type.IsStruct)
                {
                    return type.Type.Struct.Name;
                }

                if (type.Type.HasCtsDataType)
                {
                    return type.Type.CtsDataType.Name;
                }

                if (type.Type.IsElementary)
                {
                    return type.Type.CtsDataType.Name;
                }

                if (type.Type.IsArray)
                {
                    type = type.Type.Array;
                    continue;
                }

                break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Compares one OPC UA side against one structure item side. Each Compare overload resets
        /// ErrorInfo and sets UaMapper before comparing. Each adapter that needs the mapper holds a
        /// reference back to the checker.
        /// </summary>
        internal class ConsistencyChecker
        {
            /// <summary>
            /// Set by CompareArrayDimensions at any nesting level and never cleared in this class.
            /// Once set, every later CompareAll that passes its other checks records
            /// InvalidArrayDimensions.
            /// </summary>
            public bool HasArrayDimensionMismatch { get; private set; }

            public ErrorTypeConsistencyCheck ErrorInfo { get; private set; }

            internal UaDataTypeMapper UaMapper { get; set; }

            private ErrorTypeConsistencyCheck SetError(CcOpcUaItem opcUaItem)
            {
                if (opcUaItem.Value.IsObject || opcUaItem.Value.IsFolder || opcUaItem.Value?.DataType?.IsStructure == true)
                {
                    return ErrorTypeConsistencyCheck.InvalidStructure;
                }

                if (opcUaItem.Value.IsMethod || opcUaItem.Value?.DataType?.IsArgument == true)
                {
                    return ErrorTypeConsistencyCheck.InvalidMethod;
                }

                return ErrorTypeConsistencyCheck.InvalidDataType;
            }

            /// <summary>
            /// Keeps only the error with the largest enum value, so a later, smaller error never
            /// replaces an earlier, larger one.
            /// </summary>
            private void SetErrorInfo(ErrorTypeConsistencyCheck newError)
            {
                if (newError > this.ErrorInfo)
                {
                    this.ErrorInfo = newError;
                }
            }

            /// <summary>
            /// Dispatches on node type. A UaDataSimaticNode goes to the node overload; anything
            /// else goes to the instance overload through its UaInstance.
            /// </summary>
            public ErrorTypeConsistencyCheck Compare(IDataNode node, IStructureItem item)
            {
                if (node is UaDataSimaticNode simaticNode)
                {
                    return this.Compare(simaticNode, item);
                }

                return this.Compare((node as UaDataNode)?.UaInstance as UaInstance, item);
            }

            public ErrorTypeConsistencyCheck Compare(UaDataSimaticNode node, IStructureItem item)
            {
                // Both adapters are built before UaMapper is assigned. The structure item
                // constructor only reads type names, so it does not need the mapper yet.
                CcOpcUaNodeItem lhs = new CcOpcUaNodeItem(node, this);
                CcTiaItem rhs = new CcTiaItem(item, this);

                // A fresh default mapper is used here, while the instance overload takes the
                // mapper of the instance's node set.
                this.UaMapper = new UaDataTypeMapper();

                this.ErrorInfo = ErrorTypeConsistencyCheck.NoError;

                // Methods are checked only against the structure item's type. Everything else goes
                // through the full recursive comparison.
                if (lhs.IsMethod)
                {
                    this.CompareMethods(lhs, rhs);
                }
                else
                {
                    this.CompareAll(lhs, rhs);
                }

                return this.ErrorInfo;
            }

            public ErrorTypeConsistencyCheck Compare(UaInstance instance, IStructureItem item)
            {
                CcOpcUaItem lhs = new CcOpcUaItem(instance);
                CcTiaItem rhs = new CcTiaItem(item, this);

                // Leaves UaMapper null when the instance's node set or its mapper is missing. In
                // that case CcOpcUaItem.IsValid fails, and CompareAll records UnknownErrorType
                // before any base type lookup.
                this.UaMapper = instance?.ParentNodeSet?.DatatypeMapper;
                this.ErrorInfo = ErrorTypeConsistencyCheck.NoError;

                if (lhs.IsMethod)
                {
                    this.CompareMethods(lhs, rhs);
                }
                else
                {
                    this.CompareAll(lhs, rhs);
                }

                return this.ErrorInfo;
            }

            /// <summary>
            /// A method is accepted only if the structure item is a struct whose CTS data type name
            /// is Block_DB, compared without regard to case. Otherwise InvalidMethod is recorded.
            /// </summary>
            private void CompareMethods(ICcItem lhs, CcTiaItem rhs)
            {
                if (rhs.Value?.DataType == null || !rhs.Value.DataType.IsStruct || !rhs.Value.DataType.HasCtsDataType ||
                    !rhs.Value.DataType.CtsDataType.Name.Equals("Block_DB", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.SetErrorInfo(ErrorTypeConsistencyCheck.InvalidMethod);
                }
            }

            /// <summary>
            /// Runs the checks in a fixed order and stops at the first failure, so a type error
            /// hides any dimension or rank problem. A dimension mismatch is not a failure: it
            /// returns true and records InvalidArrayDimensions, so parent structs keep comparing
            /// later members. CompareTypes re-enters this method for each struct member.
            /// </summary>
            private bool CompareAll(ICcItem lhs, ICcItem rhs)
            {
                if (!lhs.IsValid || !rhs.IsValid)
                {
                    this.SetErrorInfo(ErrorTypeConsistencyCheck.UnknownErrorType);
                    return false;
                }

                if (!this.CompareTypes(lhs, rhs))
                {
                    this.SetErrorInfo(ErrorTypeConsistencyCheck.InvalidDataType);
                    return false;
                }

                if (!this.CompareArrayDimensions(lhs, rhs))
                {
                    this.SetErrorInfo(ErrorTypeConsistencyCheck.InvalidDataType);
                    return false;
                }

                if (!this.CompareValueRank(lhs, rhs))
                {
                    this.SetErrorInfo(ErrorTypeConsistencyCheck.ValueRankArrayDimMismatch);
                    return false;
                }

                if (this.HasArrayDimensionMismatch)
                {
                    this.SetErrorInfo(ErrorTypeConsistencyCheck.InvalidArrayDimensions);
                    return true;
                }

                return true;
            }

            private bool IsValueRankArray(int valueRank)
            {
                return valueRank >= 0;
            }

            private bool CanValueRankBeArray(int valueRank)
            {
                //  see https://reference.opcfoundation.org/v104/Core/docs/Part3/5.4/
                return this.IsValueRankArray(valueRank) || valueRank == -2 || valueRank == -3;
            }

            /// <summary>
            /// Two positive ranks must be equal. Otherwise both sides pass if each is 0 or more, -2
            /// or -3. A scalar -1 on the left passes only if the right side is negative. For
            /// example, 2 against 2 passes, 0 against 1 passes, -1 against -1 passes, and -1
            /// against 1 fails.
            /// </summary>
            private bool CompareValueRank(ICcItem lhs, ICcItem rhs)
            {
                if (lhs.ValueRank > 0 && rhs.ValueRank > 0)
                {
                    return lhs.ValueRank == rhs.ValueRank;
                }

                if (this.CanValueRankBeArray(lhs.ValueRank) && this.CanValueRankBeArray(rhs.ValueRank))
                {
                    return true;
                }

                return lhs.ValueRank == -1 && !this.IsValueRankArray(rhs.ValueRank);
            }

            /// <summary>
            /// Two non-arrays pass. A scalar on the left against an array on the right passes only
            /// if the left is the special type, and is then flagged as a dimension mismatch. An
            /// array on the left against a scalar on the right passes only if the right is
            /// DATE_AND_TIME. Two arrays always return true; they only flag a mismatch when the
            /// dimension lists differ in length or in any entry.
            /// </summary>
            private bool CompareArrayDimensions(ICcItem lhs, ICcItem rhs)
            {
                if (!lhs.IsArray)
                {
                    var isValid = !rhs.IsArray;
                    if (!isValid && lhs.IsSpecialType)
                    {
                        this.HasArrayDimensionMismatch = true;
                        return true;
                    }

                    return isValid;
                }

                if (!rhs.IsArray)
                {
                    if (!rhs.IsSpecialType)
                    {
                        this.HasArrayDimensionMismatch = true;
                    }

                    return rhs.IsSpecialType;
                }

                var lhsDim = lhs.ArrayDimensions;
                var rhsDim = rhs.ArrayDimensions;

                // For example, structure item Array[1..10] gives [10]. OPC UA dimensions [10]
                // match, while [5] or [10, 2] set the flag.
                if (lhsDim != null && rhsDim != null && lhsDim.Length == rhsDim.Length)
                {
                    for (int i = 0; i < lhsDim.Length; i++)
                    {
                        if (lhsDim[i] != rhsDim[i])
                        {
                            this.HasArrayDimensionMismatch = true;
                            break;
                        }
                    }
                }
                else
                {
                    this.HasArrayDimensionMismatch = true;
                }

                return true;
            }

            /// <summary>
            /// A struct on the right with an empty base type on either side is compared member by
            /// member. The left must also be a struct of the same union kind with the same number
            /// of children, and each pair, matched by position, must pass CompareAll. Every other
            /// case, including structs whose base types both resolve, compares base type strings
            /// and then names.
            /// </summary>
            private bool CompareTypes(ICcItem lhs, ICcItem rhs)
            {
                if (rhs.IsStruct)
                {
                    if (rhs.OpcUaBaseType == string.Empty || lhs.OpcUaBaseType == string.Empty)
                    {
                        if (!lhs.IsStruct)
                        {
                            this.SetErrorInfo(ErrorTypeConsistencyCheck.InvalidStructure);
                            return false;
                        }

                        if (lhs.IsUnion != rhs.IsUnion)
                        {
                            this.SetErrorInfo(ErrorTypeConsistencyCheck.InvalidStructure);
                            return false;
                        }

                        var lhsChildren = lhs.Children;
                        var rhsChildren = rhs.Children;

                        if (lhsChildren == null || rhsChildren == null || lhsChildren.Count != rhsChildren.Count)
                        {
                            this.SetErrorInfo(ErrorTypeConsistencyCheck.InvalidStructure);
                            return false;
                        }

                        for (int i = 0; i < lhsChildren.Count; i++)
                        {
                            if (!this.CompareAll(lhsChildren[i], rhsChildren[i]))
                            {
                                return false;
                            }
                        }

                        return true;
                    }
                }

                return this.CompareBaseTypes(lhs, rhs) && this.CompareNames(lhs, rhs);
            }

            /// <summary>
            /// Names are compared, case-sensitively, only when either side asks for it. Of the
            /// adapters here only CcOpcUaFieldItem does, so names matter only for members of an OPC
            /// UA structure definition.
            /// </summary>
            private bool CompareNames(ICcItem lhs, ICcItem rhs)
            {
                if (!lhs.CheckName && !rhs.CheckName)
                {
                    return true;
                }

                var lhsName = lhs.Name;
                var rhsName = rhs.Name;

                return lhsName.Equals(rhsName);
            }

            /// <summary>
            /// Compares without regard to case. An empty left type against a USINT array on the
            /// right is accepted only when the left is the special type. This pairs with
            /// CompareArrayDimensions accepting that scalar against an array.
            /// </summary>
            private bool CompareBaseTypes(ICcItem lhs, ICcItem rhs)
            {
                var lhsName = lhs.OpcUaBaseType;

                var rhsName = rhs.OpcUaBaseType;

                var isSame = lhsName.Equals(rhsName, StringComparison.InvariantCultureIgnoreCase);
                if (!isSame && lhsName == string.Empty)
                {
                    // String limit is not supported
                    //
                    if (string.Compare(rhsName, "USINT", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                        rhs.IsArray)
                    {
                        isSame = lhs.IsSpecialType;
                    }
                }

                return isSame;
            }

            /// <summary>
            /// Adapter for one field of an OPC UA structure definition. Parent links back to the
            /// containing field or to the top-level CcOpcUaItem, which lets the dimension and rank
            /// lookups rebuild the path from the variable.
            /// </summary>
            private class CcOpcUaFieldItem : ICcItem
            {
                public ICcItem Parent { get; set; }

                private UaField Value { get; set; }

                public CcOpcUaFieldItem(UaField field, ICcItem parent = null)
                {
                    this.Value = field;
                    this.Parent = parent;
                }

                /// <summary>
                /// Recurses to the root before adding, so the list runs from outermost to innermost
                /// field. For variable V with field A holding field B, a call on B fills [(A, type
                /// of A), (B, type of B)] and returns V. The root CcOpcUaItem adds nothing and
                /// supplies the variable.
                /// </summary>
                private static UaVariable BuildBrowsePath(List<KeyValuePair<string, UaDataType>> list, ICcItem item)
                {
                    UaVariable result = null;
                    if (item.Parent != null)
                    {
                        result = BuildBrowsePath(list, item.Parent);
                    }

                    if (item is CcOpcUaItem variable)
                    {
                        return variable.Value as UaVariable;
                    }

                    if (item is CcOpcUaFieldItem field)
                    {
                        list.Add(new KeyValuePair<string, UaDataType>(item.Name, field.Value.DataType));
                    }

                    return result;
                }

                public uint[] ArrayDimensions
                {
                    get
                    {
                        var browsePathList = new List<KeyValuePair<string, UaDataType>>();
                        var variable = BuildBrowsePath(browsePathList, this);
                        // Instance data bound to this path takes precedence. The field's own
                        // definition is the fallback when none is found.
                        var vAssoc = this.Value.ParentNodeSet.GetAssociatedInstanceData(variable, browsePathList);
                        if (vAssoc == null)
                        {
                            vAssoc = this.Value;
                        }

                        var cast = vAssoc.ArrayDimensions;

                        if (cast == null)
                        {
                            return null;
                        }

                        var result = new uint[cast.Count];
                        var i = 0;
                        foreach (var b in cast)
                        {
                            result[i++] = (uint)b;
                        }
                        return result;
                    }
                }

                public int ValueRank
                {
                    get
                    {
                        var browsePathList = new List<KeyValuePair<string, UaDataType>>();
                        var variable = BuildBrowsePath(browsePathList, this);
                        // Uses the same path lookup and fallback as ArrayDimensions, so rank and
                        // dimensions come from the same source.
                        var vAssoc = this.Value.ParentNodeSet.GetAssociatedInstanceData(variable, browsePathList);
                        if (vAssoc == null)
                        {
                            vAssoc = this.Value;
                        }

                        return vAssoc.ValueRank;
                    }
                }

                public List<ICcItem> Children
                {
                    get
                    {
                        // Returns null for a field whose type has no field list, which
                        // CompareTypes treats as a structure mismatch.
                        if (this.Value.DataType?.Definition?.Fields == null)
                        {
                            return null;
                        }

                        var result = new List<ICcItem>();

                        foreach (var fieldItem in this.Value.DataType.Definition.Fields)
                        {
                            result.Add(new CcOpcUaFieldItem(fieldItem, this));
                        }

                        return result;
                    }
                }

                public bool IsArray => this.Value.IsArray;

                public bool IsStruct => this.Value.DataType.IsStructure;

                public bool IsUnion => this.Value.DataType.Definition?.IsUnion ?? false;

                public bool IsValid => this.Value?.DataType != null;

                public string Name => this.Value.Name;

                public string OpcUaBaseType => this.Value.ParentNodeSet.LookupBaseDataTypeStr(this.Value.DataType.NodeId, false, false, true);

                /// <summary>
                /// True only for a type node whose identifier is the number 15 in namespace 0.
                /// </summary>
                public bool IsSpecialType
                {
                    get
                    {
                        var result = false;
                        if (this.IsValid)
                        {
                            if (this.Value?.DataType != null)
                            {
                                result = this.Value.DataType.NodeId.GlobalNSIndex == 0 &&
                                         this.Value.DataType.NodeId.IdType == NodeId.IdentifierType.Numeric &&
                                         (uint)this.Value.DataType.NodeId.Value == 15u;
                            }
                        }

                        return result;
                    }
                }

                public bool CheckName => true;
            }

            /// <summary>
            /// Adapter for the structure item side. Its constructor works out once whether the item
            /// is a union, and in that case Children hides the selector member.
            /// </summary>
            private class CcTiaItem : ICcItem
            {
                private readonly ConsistencyChecker m_Checker;
                private bool m_IsUnion;

                public ICcItem Parent { get; set; }

                public CcTiaItem(IStructureItem item, ConsistencyChecker checker)
                {
                    this.m_Checker = checker;
                    this.Value = item;

                    this.EvaluateIsUnion();
                }

                /// <summary>
                /// A struct counts as a union when its type name starts with the Union_ prefix and
                /// its first child is named Selector with type UDInt.
                /// </summary>
                private void EvaluateIsUnion()
                {
                    if (this.IsValid && this.IsStruct && this.WelratorDataType.StartsWith(s_Union))
                    {
                        if (this.Value.Children != null)
                        {
                            if (this.Value.Children.Count > 0)
                            {
                                var sel = new CcTiaItem(this.Value.Children[0], this.m_Checker);
                                if (sel.Name == "Selector" && sel.WelratorDataType == "UDInt")
                                {
                                    this.m_IsUnion = true;
                                }
                            }
                        }
                    }
                }

                public IStructureItem Value { get; private set; }

                public bool IsValid => this.Value?.DataType != null && this.m_Checker != null && (this.Value.DataType.IsStruct || this.Value.DataType.IsArray || this.Value.DataType.IsElementary || this.Value.DataType.IsString);

                public bool IsArray => this.Value.DataType.IsArray;

                public bool IsStruct => this.Value.DataType.IsStruct;

                public bool IsUnion => this.m_IsUnion;

                public uint[] ArrayDimensions
                {
                    get
                    {
                        if (this.Value.DataType?.Array?.Bounds == null)
                        {
                            return null;
                        }

                        var result = new uint[this.Value.DataType.Array.Bounds.Count];

                        var i = 0;
                        foreach (var rankBound in this.Value.DataType.Array.Bounds)
                        {
                            // Each dimension is Upper - Lower + 1, so bounds 1..3 and 0..9 give
                            // [3, 10].
                            result[i++] = (uint)(rankBound.Upper - rankBound.Lower + 1);
                        }

                        return result;
                    }
                }

                /// <summary>
                /// Returns -1 for a non-array, 0 for an array without bounds, and otherwise the
                /// number of bounds. Array[1..3, 0..9] yields 2.
                /// </summary>
                public int ValueRank
                {
                    get
                    {
                        if (!this.IsArray)
                        {
                            return -1;
                        }

                        if (this.Value.DataType?.Array?.Bounds == null)
                        {
                            return 0;
                        }

                        return this.Value.DataType.Array.Bounds.Count;
                    }
                }

                public string Name => this.Value.Name;

                /// <summary>
                /// For an array this is the element type name when the element has a CTS data type,
                /// so the array maps to its element's base type. Dimensions are checked separately.
                /// </summary>
                private string WelratorDataType
                {
                    get
                    {
                        if (this.Value?.DataType == null)
                        {
                            return string.Empty;
                        }

                        if (this.Value.DataType.IsArray && this.Value.DataType.Array.Type.HasCtsDataType)
                        {
                            return this.Value.DataType.Array.Type.CtsDataType.Name;
                        }
                        else if (this.Value.DataType.IsElementary && this.Value.DataType.HasCtsDataType)
                        {
                            return this.Value.DataType.CtsDataType.Name;
                        }
                        else if (this.Value.DataType.IsString)
                        {
                            return ((ICtsDataType)this.Value.DataType.String).Name;
                        }
                        else if (this.Value.DataType.IsStruct)
                        {
                            return this.Value.DataType.Struct.Name;
                        }

                        return string.Empty;
                    }
                }

                /// <summary>
                /// Round-trips the type name through the mapper, to a base OPC UA id and back to a
                /// string, so both sides are compared in the mapper's naming. Reading it requires a
                /// Compare overload to have set UaMapper.
                /// </summary>
                public string OpcUaBaseType => this.m_Checker.UaMapper.GetWelratorString((uint)this.m_Checker.UaMapper.GetOpcDataTypeBaseId(this.WelratorDataType), false);

                public List<ICcItem> Children
                {
                    get
                    {
                        if (this.Value.Children == null)
                        {
                            return null;
                        }

                        var result = new List<ICcItem>();

                        // For a union, the first child (the selector) is skipped. Union_X with
                        // children Selector, A and B yields [A, B], so only A and B are compared.
                        for (int i = 0; i < this.Value.Children.Count; i++)
                        {
                            if (i != 0 || !this.IsUnion)
                            {
                                result.Add(new CcTiaItem(this.Value.Children[i], this.m_Checker));
                            }
                        }

                        return result;
                    }
                }

                public bool IsSpecialType => this.WelratorDataType.ToUpper() == "DATE_AND_TIME";

                public bool CheckName => false;
            }

            /// <summary>
            /// Adapter for a top-level OPC UA instance. It is the root of the Parent chain for its
            /// CcOpcUaFieldItem children.
            /// </summary>
            private class CcOpcUaItem : ICcItem
            {
                public ICcItem Parent { get; set; }

                public CcOpcUaItem(UaInstance instance)
                {
                    this.Value = instance;
                }

                /// <summary>
                /// Valid only when the instance has a node set with a data type mapper. This
                /// adapter's base type lookups go through that node set.
                /// </summary>
                public bool IsValid => this.Value?.ParentNodeSet?.DatatypeMapper != null;

                public bool IsArray => (this.Value as UaVariable)?.IsArray ?? false;

                public uint[] ArrayDimensions
                {
                    get
                    {
                        var cast = (this.Value as UaVariable)?.ArrayDimensions;

                        if (cast == null)
                        {
                            return null;
                        }

                        var result = new uint[cast.Count];
                        var i = 0;
                        foreach (var b in cast)
                        {
                            result[i++] = b;
                        }
                        return result;
                    }
                }

                /// <summary>
                /// An instance that is not IUaData gets its rank from IsArray alone: 0 for an
                /// array, -1 otherwise.
                /// </summary>
                public int ValueRank
                {
                    get
                    {
                        var variable = this.Value as IUaData;

                        if (variable == null)
                        {
                            if (this.IsArray)
                            {
                                return 0;
                            }

                            return -1;
                        }

                        return variable.ValueRank;
                    }
                }

                public string Name => this.Value.DisplayName;

                public UaInstance Value { get; private set; }

                public string OpcUaBaseType => this.Value.ParentNodeSet.LookupBaseDataTypeStr(this.Value.DataType?.NodeId, false, false, true);

                public List<ICcItem> Children
                {
                    get
                    {
                        if (this.Value.DataType?.Definition?.Fields == null)
                        {
                            return null;
                        }

                        var result = new List<ICcItem>();

                        foreach (var fieldItem in this.Value.DataType.Definition.Fields)
                        {
                            result.Add(new CcOpcUaFieldItem(fieldItem, this));
                        }

                        return result;
                    }
                }

                public bool IsStruct => this.Value.DataType?.IsStructure ?? false;

                public bool IsUnion => this.Value.DataType?.Definition?.IsUnion ?? false;

                public bool IsSpecialType
                {
                    get
                    {
                        var result = false;
                        if (this.IsValid)
                        {
                            if (this.Value?.DataType != null)
                            {
                                result = this.Value.DataType.NodeId.GlobalNSIndex == 0 &&
                                         this.Value.DataType.NodeId.IdType == NodeId.IdentifierType.Numeric &&
                                         (uint)this.Value.DataType.NodeId.Value == 15u;
                            }
                        }

                        return result;
                    }
                }

                public bool CheckName => false;

                public bool IsMethod => this.Value.IsMethod;
            }

            /// <summary>
            /// Adapter for a UaDataSimaticNode tree. CheckName has no setter and stays false, so
            /// names are never compared on this path.
            /// </summary>
            private class CcOpcUaNodeItem : ICcItem
            {
                private readonly UaDataSimaticNode m_Item;
                private readonly ConsistencyChecker m_Checker;

                public CcOpcUaNodeItem(UaDataSimaticNode item, ConsistencyChecker checker)
                {
                    this.m_Item = item;
                    this.m_Checker = checker;
                }

                public ICcItem Parent { get; set; }

                public bool IsValid => this.m_Item.IsValid;

                public bool IsArray => this.m_Item.IsArray;

                public bool IsStruct => this.m_Item.IsStruct;

                public bool IsUnion => this.m_Item.IsUnion;

                public uint[] ArrayDimensions => this.m_Item.ArrayDimensions;

                public int ValueRank => this.m_Item.ValueRank;

                /// <summary>
                /// Resolves the node's type name to a base id with the checker's mapper and back to
                /// a string, mirroring CcTiaItem.OpcUaBaseType.
                /// </summary>
                public string OpcUaBaseType => this.m_Checker?.UaMapper.GetWelratorString(this.GetBaseTypeId(), false);

                public string Name => this.m_Item.Name;

                public List<ICcItem> Children => this.EvaluateChildrenImpl();

                private UaDataSimaticNode Value => this.m_Item;

                public bool IsSpecialType => false;

                public bool CheckName { get; }

                public bool IsMethod => this.m_Item.IsMethod;

                /// <summary>
                /// Only a name that starts with ARRAY[ and contains "] of " after position 0 is
                /// trimmed. Other names go to the mapper unchanged.
                /// </summary>
                private uint GetBaseTypeId()
                {
                    var result = this.m_Item.WelratorDataType;

                    // adapt string(true) to get base opc id
                    //
                    if (this.m_Item.IsArray && result != null && result.StartsWith("ARRAY[", StringComparison.InvariantCultureIgnoreCase))
                    {
                        int ofIndex = result.IndexOf("] of ", StringComparison.InvariantCultureIgnoreCase);
                        if (ofIndex > 0)
                        {
                            // "ARRAY[1..3,3..3] of ABCDEF" -> "ABCDEF"
                            result = result.Substring(ofIndex + "] of ".Length);
                        }
                    }

                    return (uint)this.m_Checker.UaMapper.GetOpcDataTypeBaseId(result);
                }

                private List<ICcItem> EvaluateChildrenImpl()
                {
                    if (!this.m_Item.HasChildren)
                    {
                        return null;
                    }

                    // Only children that are UaDataSimaticNode instances are kept, so other child
                    // kinds do not count towards the member comparison.
                    var children = this.m_Item.Children.OfType<UaDataSimaticNode>();
                    var result = new List<ICcItem>();

                    foreach (var fieldItem in children)
                    {
                        result.Add(new CcOpcUaNodeItem(fieldItem, this.m_Checker));
                    }

                    return result;
                }
            }

            /// <summary>
            /// Common view of both sides used by the checker. The left argument of each comparison
            /// is always an OPC UA adapter, and the right is always a CcTiaItem.
            /// </summary>
            private interface ICcItem
            {
                ICcItem Parent { get; set; }

                bool IsValid { get; }

                bool IsArray { get; }

                bool IsStruct { get; }

                bool IsUnion { get; }

                uint[] ArrayDimensions { get; }

                int ValueRank { get; }

                string OpcUaBaseType { get; }

                string Name { get; }

                List<ICcItem> Children { get; }

                bool IsSpecialType { get; }

                bool CheckName { get; }
            }
        }

        /// <summary>
        /// Kind of type reported by GetStructureItemDataType, which only ever sets Array, Ordinary,
        /// Struct or Unknown.
        /// </summary>
        public enum DataTypeToCheck
        {
            Struct = 0,
            Array = 1,
            Method = 2,
            Object = 3,
            Folder = 4,
            MethodArgument = 5,
            Ordinary = 6,
            Unknown = 7
        }
    }
}
