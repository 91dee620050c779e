namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>Asks the container for the current text of an ANY-pointer part.</summary>
    internal delegate string RequestAnyPointerPropertyAdapterDataDelegate(IDataAnyPointerPropertyAdapter sender, out bool forceReplace);

    /// <summary>Asks the container whether a value of an ANY-pointer part is valid.</summary>
    internal delegate bool IsAnyPointerPropertyAdapterValidValueDelegate(IDataAnyPointerPropertyAdapter sender, object value, out string errorMessage);

    /// <summary>Asks the container whether an ANY-pointer part must be filled.</summary>
    internal delegate bool IsAnyPointerPropertyAdapterRequiredDelegate(IDataAnyPointerPropertyAdapter sender);
}
