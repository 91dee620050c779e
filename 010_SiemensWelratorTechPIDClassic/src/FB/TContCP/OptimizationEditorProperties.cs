namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP
{
    /// <summary>
    /// Names of the commands the tuning part of the commissioning view binds to (the Tag of its
    /// buttons).
    /// </summary>
    internal static class OptimizationGeneralEditor
    {
        internal const string StartTuning = "StartTuning";
        internal const string StopTuning = "StopTuning";
        internal const string SendOptimizationValuesToCPUButton = "SendOptimizationValuesToCPUButton";
    }

    /// <summary>
    /// Names of the screen states of the current-values part of the commissioning view.
    /// </summary>
    internal static class OptimizationCurrentValuesEditor
    {
        internal const string TunOnVolatileStateFlag = "TunOnVolatileStateFlag";
    }
}
