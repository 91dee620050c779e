/*
 * Internal enums for consistency-check kinds, empty-row text states and error categories.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal enum ConsistencyCheckType
    {
        Server = 0,
        Welrator = 1,
        Unknown = 2,
    }

    internal enum EmtyRowPropertyTextSelection
    {
        StartUpText = 0,
        EmptyRowText = 1,
        /// <summary>
        /// Members from here on take implicit values 2 through 6 in declaration order, so inserting
        /// one in between shifts all the later values.
        /// </summary>
        Edit,
        NoTextParts,
        NormalText,
        ReadList,
        emptyRowCommand
    }

    internal enum ErrorType
    {
        SyntaxError = 0,
        NameIsNotUnique = 1,
        IsEmpty = 2,
        /// <summary>
        /// None is 3, not 0, so default(ErrorType) is SyntaxError.
        /// </summary>
        None = 3,
    }

    internal enum ErrorTypeConsistencyCheck
    {
        NoError = 0,
        UnknownErrorType = 1,
        InvalidArrayDimensions = 2,
        InvalidStructure = 3,
        InvalidMethod = 4,
        InvalidNodeId = 5,
        MappingStructsNotSupported = 6,
        MappingMethodsNotSupported = 7,
        LocalDataDoesNotExist = 8,
        InvalidDataType = 9,
        OpcUaAccessibleNotChecked = 10,
        OpcUaWritableNotChecked = 11,
        DbOpcUaAccessibleNotChecked = 12,
        DbWritableNotChecked = 13,
        ExtensionPointConsistencyCheckResult = 14,
        ValueRankArrayDimMismatch = 15,
    }

    internal enum ErrorTypeIPAddressValidation
    {
        NoError = 0,
        InvalidAddress = 1,
        UnreachableServerAddress = 2,
        AddressExceedsMaxLength = 3,
    }
}
