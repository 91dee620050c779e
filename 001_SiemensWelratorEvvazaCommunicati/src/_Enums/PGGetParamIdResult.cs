namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    /// <summary>
    /// Provides Result of a GetParamId Method.
    /// </summary>
    public enum PGGetParamIdResult
    {
        /// <summary>
        /// NotNumeric is 0, so a default result means the input was not a number.
        /// </summary>
        NotNumeric = 0,
        NumberOutOfRange,
        NumberValid,
        NumberDefault
    }
}
