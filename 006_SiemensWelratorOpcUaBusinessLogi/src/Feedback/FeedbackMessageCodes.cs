namespace Siemens.Welrator.OpcUa.BusinessLogic.Feedback
{
    enum FeedbackMessageCodes
    {
        /// <summary>
        /// The codes are numbered implicitly from 0, so inserting or reordering members changes the
        /// value of every later code.
        /// </summary>
        NoTreeNodeSelected = 0,
        SelectNodeFirst,
        InvalidNode,
        NodeIdAlreadyExists,
        NodeDataTypeIsNotCorrect,
        NodeTypeDoesNotMachtWithListType,
        ConflictsDuringInserting,
        InvalidCombinationOfSelectedNodes,
        MaximumMethodArguments,
        InvalidMethodArguments,
        MethodWithoutObject,
        MaxNumberOfNodesReadList,
        MaxNumberOfNodesWriteList,
        MaxNumberOfNodesMethodList,
        StructureNodesNotSupported,
        NodeInvalidForReadList,
        NodeInvalidForWriteList,
        NodeInvalidForMethodList,
        MethodsOnlyInMethodList,
        FoldersInvalid,
        NoValidNodesFoundForListType,
        OnlyObjectsAndFoldersSupported,
        /// <summary>
        /// after consistency check: node has no valid node id (no ns index and no identifier)
        /// </summary>
        ClientInterfaceConsistencyCheckInvalidNodeId,
        /// <summary>
        /// after consistency check: datatype is not a simatic datatype
        /// </summary>
        ClientInterfaceConsistencyCheckInvalidDataType,
        /// <summary>
        /// after consistency check: data validation was afterwards executed
        /// </summary>
        ClientInterfaceConsistencyCheckCompleted,
        /// <summary>
        /// after consistency check: there is no structure in memory available
        /// </summary>
        ClientInterfaceConsistencyCheckDynamic,
        /// <summary>
        /// Client consistency check lifecycle codes: started, completed with warnings, and invalid
        /// structure.
        /// </summary>
        ClientInterfaceConsistencyCheckStarted,
        ClientInterfaceConsistencyCheckCompletedWarnings,
        ClientInterfaceConsistencyCheckInvalidStructure,
        /// <summary>
        /// after consistency check: method does not exist anymore
        /// </summary>
        ClientInterfaceConsistencyCheckInvalidMethod,
        /// <summary>
        /// Rolloutfunction: structure has been added but neither accessible nor writable cannot be exported
        /// </summary>
        ClientInterfaceConsistencyCheckInvalidStructureRollout,
        /// <summary>
        /// Rolloutfunction: method has been added but neither accessible nor writable cannot be executed
        /// </summary>
        ClientInterfaceConsistencyCheckInvalidMethodRollout,
        /// <summary>
        /// Server consistency check codes, from the start of the check through the individual
        /// failures to completion.
        /// </summary>
        ServerInterfaceConsistencyCheckStarted,
        ServerInterfaceConsistencyCheckInvalidNodeId,
        ServerInterfaceConsistencyCheckInvalidDataType,
        ServerInterfaceConsistencyCheckInvalidStructure,
        ServerInterfaceConsistencyCheckInvalidMethod,
        ServerInterfaceConsistencyCheckLocalDataDoesNotExist,
        ServerInterfaceConsistencyCheckDataTypeDoesNotMatch,
        ServerInterfaceConsistencyCheckCompletedWarnings,
        ServerInterfaceConsistencyCheckCompleted,
        /// <summary>
        /// The drag and drop codes separate list drops from tree drops.
        /// </summary>
        InvalidNodeNameForDragDrop,
        InvalidNodeNameForTreeDragDrop,
        OnlineConnectionSuccessful,
        OnlineConnectionDisconnected, 
        ServerInterfaceExportSuccess,
        ServerInterfaceConsistencyCheckMismatchArrayDimensions,
        TrustServerCertificateMessage,
        TrustServerCertificateMessageCancelled,
        InputDialogRenamingOnlyFirstLevelAllowed,
        /// <summary>
        /// The limit of 128 is part of the name, so changing the limit also calls for a new name.
        /// </summary>
        ServerInterfaceInputMustNotExceed128Characters,
        FailedToCreateServerInterfaceMaxLimitExceeded,
        FailedToCreateClientInterfaceMaxLimitExceeded,
        ServerInterfaceConsistencyCheckOpcUaAccessibleNotChecked,
        ServerInterfaceConsistencyCheckOpcUaWritableNotChecked,
        /// <summary>
        /// Online connection codes: the hostname replacement notice and the certificate trust
        /// prompt outcomes.
        /// </summary>
        OnlineReplaceHostname,
        ServerInterfaceConsistencyCheckDbOpcUaAccessibleNotChecked,
        ServerInterfaceConsistencyCheckDbWritableNotChecked,
        FailedToCreateReferenceNamespaceMaxLimitExceeded,
        FailedToCreateCompanionSpecMaxLimitExceeded,
        UnreachableServerAddress,
        /// <summary>
        /// These "Error" variants sit beside the "NotChecked" codes above for the same accessible
        /// and writable flags.
        /// </summary>
        ServerInterfaceConsistencyCheckAccessibleError,
        ServerInterfaceConsistencyCheckWritableError,
        ServerInterfaceConsistencyCheckLocalDataError,
        ServerInterfaceConsistencyCheckDataTypeError,
        StructureNodeArraysNotSupported,
        ServerInterfaceConsistencyCheckMappingNotSupportedError,
        ServerInterfaceConsistencyCheckMappingNotSupportedCategory,
        ServerInterfaceConsistencyCheckMappingMethodsNotSupportedError,
        DownloadFailedServerInterfaces, 
        DownloadSuccessServerInterfaces,
        ServerAddressExceedsMaxLength,
        FailedToPasteServerInterface,
        ServerInterfaceConsistencyCheckValueRankPlcArrayMismatch,
        /// <summary>
        /// None follows the codes above, so its numeric value grows whenever a code is inserted before
        /// it; the codes and second names after it (Ok, FirstCreateNewNode, the Online_* codes, Success, ...)
        /// leave it unchanged.
        /// </summary>
        None,
        Ok = None,
        FirstCreateNewNode,
        ModuleAttributesCanNotBeRenamed,
        Online_ConnectionFailed,
        Online_InvalidCredentials,
        Online_SecurityCheckFailed,
        Online_UntrustedServerCertificateCanceled,
        Success,
        TypeOfRootNodeIsInvalid = ClientInterfaceConsistencyCheckInvalidDataType,
        ClientInterfaceHasInvalidSignatureWarning = ClientInterfaceConsistencyCheckInvalidMethod,
        ClientInterfaceMissesMethodWarning = ClientInterfaceConsistencyCheckInvalidNodeId,
        InvalidNodesStructure = ClientInterfaceConsistencyCheckInvalidStructure,
        Online_UntrustedServerCertificateMessage = TrustServerCertificateMessage,
        Q_20722_UNTRUSTED_SERVER_CERTIFICATE = TrustServerCertificateMessage
    }
}
