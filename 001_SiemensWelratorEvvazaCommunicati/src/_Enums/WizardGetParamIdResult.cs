/*
 * Same values as PGGetParamIdResult, plus NumberNotVisible, which is 4.
 */
namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    public enum WizardGetParamIdResult
    {
        NotNumeric = 0,
        NumberOutOfRange,
        NumberValid,
        NumberDefault,
        NumberNotVisible
    }
}
