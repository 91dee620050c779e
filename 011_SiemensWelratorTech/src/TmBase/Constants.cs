/*
 * Internal string constants of three kinds: analysis category names, rule ids and short keys.
 * Being const, each value is copied into the code that uses it when that code is compiled.
 */
namespace Siemens.Welrator.Tech.TmBase
{
  /// <summary>
  /// Categories, rule ids and justifications of the code-analysis suppressions in TmBase.
  /// </summary>
  internal static class Constants
  {
    /// <summary>
    /// Each category value must match the analyzer's category text exactly. The member name is only
    /// a local label: MicrosoftGeneral holds the Usage category and MicrosoftVisibility the
    /// Security one.
    /// </summary>
    internal const string MicrosoftDesignRules = "Microsoft.Design";
    internal const string MicrosoftGeneral = "Microsoft.Usage";
    internal const string MicrosoftMaintainability = "Microsoft.Maintainability";
    internal const string MicrosoftVisibility = "Microsoft.Security";

    /// <summary>
    /// Each rule id is the rule number and the rule name joined by a colon, for example
    /// "CA1062:ValidateArgumentsOfPublicMethods".
    /// </summary>
    internal const string Ca1051PublicPropertiesAreNotSupported = "CA1051:DoNotDeclareVisibleInstanceFields";
    internal const string Ca1062ValidateArgumentsOfPublicMethods = "CA1062:ValidateArgumentsOfPublicMethods";
    internal const string Ca1063ImplementIDisposableCorrectly = "CA1063:ImplementIDisposableCorrectly";
    internal const string Ca1303DoNotPassLiteralsAsLocalizedParameters = "CA1303:DoNotPassLiteralsAsLocalizedParameters";
    internal const string Ca1506AvoidExcessiveClassCoupling = "CA1506:AvoidExcessiveClassCoupling";
    internal const string Ca2201DoNotRaiseReservedExceptionTypes = "CA2201:DoNotRaiseReservedExceptionTypes";
    internal const string Ca2204ITypeDescriptorContextValid = "CA2204:LiteralsShouldBeSpelledCorrectly";

    /// <summary>
    /// Each of these keys has a value that is the same text as the member's own name.
    /// </summary>
    internal const string AutomaticallyGenerated = "AutomaticallyGenerated";
    internal const string Ca2204IsInvalidDueToStrongTyping = "Ca2204IsInvalidDueToStrongTyping";
    internal const string ExcMsgIgnored = "ExcMsgIgnored";
    internal const string NotSupportedExInvalidArgument = "NotSupportedExInvalidArgument";
    internal const string NotSupportedExNoLocalizationNeeded = "NotSupportedExNoLocalizationNeeded";
    internal const string PreConditionAssertMsg = "PreConditionAssertMsg";
  }
}
