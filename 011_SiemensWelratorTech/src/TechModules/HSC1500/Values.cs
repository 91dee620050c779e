namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
  // The codes the HSC configuration parameters hold, one class per parameter. Where the SSI
  // encoder stores the same setting (ConfigStructure), the codes are the same: output functions
  // 0..6, counting direction up 1 / down 2 / any 3, capture 5 and plain input 6 for a digital
  // input, edges rising 1 / falling 2 / both 3, the operating modes 1 and 2.

  /// <summary>
  /// Codes of Configuration.CounterInputs.SignalType.
  /// </summary>
  internal static class SignalTypes
  {
    public const byte SignalABZ = 0;
    public const byte SignalABN = 1;
    public const byte SignalAB = 2;
    public const byte SignalA = 3;
    public const byte SignalAplusBminus = 4;
  }

  /// <summary>
  /// Codes of the device parameter InputSignalType whose availability is asked of the module.
  /// </summary>
  internal static class InputSignalTypeValues
  {
    public const byte AbSignalEvaluationNCounting = 1;
  }

  /// <summary>
  /// Codes of Configuration.CounterInputs.SignalEvaluation.
  /// </summary>
  internal static class EvaluationTypes
  {
    public const byte SignalA = 0;
    public const byte SignalAmplus = 1;
    public const byte SignalAmulti = 2;
  }

  /// <summary>
  /// Codes of Configuration.CounterInputs.FilterFrequency, from the lowest to the highest frequency.
  /// </summary>
  internal static class FilterFrequencyInputs
  {
    public const byte Hz100 = 0;
    public const byte Hz200 = 1;
    public const byte Hz500 = 2;
    public const byte kHz1 = 3;
    public const byte kHz2 = 4;
    public const byte kHz5 = 5;
    public const byte kHz10 = 6;
    public const byte kHz20 = 7;
    public const byte kHz50 = 8;
    public const byte kHz100 = 9;
    public const byte kHz200 = 10;
    public const byte kHz500 = 11;
    public const byte MHz1 = 12;
  }

  /// <summary>
  /// Codes of Configuration.CounterInputs.SyncN: what the N signal does.
  /// </summary>
  internal static class SyncNValues
  {
    public const byte Nothing = 0;
    public const byte SynchronizeCounter = 1;
    public const byte CaptureCounterValue = 2;
  }

  /// <summary>
  /// Codes of Configuration.BehaviorDIx.FunctionDI; Capture and NoFuntion (plain input for the
  /// PLC) as for the SSI encoder.
  /// </summary>
  internal static class FunctionDIValues
  {
    public const byte GateStart = 0;
    public const byte GateStop = 1;
    public const byte GateStartStop = 2;
    public const byte SyncCounter = 3;
    public const byte ZeroPulseEnabled = 4;
    public const byte Capture = 5;
    public const byte NoFuntion = 6;
  }

  /// <summary>
  /// Codes of Configuration.BehaviorDIx.EdgeSelection.
  /// </summary>
  internal static class FunctionDIEdgeSelection
  {
    public const byte RisingEdge = 1;
    public const byte FallingEdge = 2;
    public const byte Both = 3;
  }

  /// <summary>
  /// Codes of the level a digital input is active with.
  /// </summary>
  internal static class LevelSelection
  {
    public const byte High = 0;
    public const byte Low = 1;
  }

  /// <summary>
  /// Codes of Configuration.BehaviorDQx.SetOutput. Count-value functions: 1 between the reference
  /// value and the upper limit, 2 between it and the lower limit, 3 for a pulse duration at the
  /// reference value, 4 between both reference values, 5 after a set command from the PLC up to the
  /// reference value, 6 outside both reference values; 0 leaves the output to the PLC. The
  /// measured-value functions reuse 1 (higher or equal) and 2 (lower or equal).
  /// </summary>
  internal static class SetOutputValues
  {
    public const byte HighFromOrEqualToReference0ResetByReference1 = 1;
    public const byte HighFromOrEqualToReference0UntilReference1 = 2;
    public const byte SetByReference0ResetByReference0 = 1;
    public const byte HighFromOrEqualToReference0ResetByReference0 = 2;
    public const byte CapturedValueResetByReference0 = 3;
    public const byte PlcSetLabelResetByReference0 = 5;

    public const byte HighFromOrEqualToReference1ResetByReference0 = 1;
    public const byte HighFromOrEqualToReference1UntilReference0 = 2;
    public const byte SetByReference1ResetByReference1 = 1;
    public const byte HighFromOrEqualToReference1ResetByReference1 = 2;
    public const byte SetByReference0ResetByReference1 = 4;
    public const byte PulseAfterReference1 = 3;
    public const byte PlcSetLabelResetByReference1 = 5;
    public const byte OutsideReference0Reference1 = 6;
  }

  /// <summary>
  /// The functions of output DQ1 that take reference value 0 as well.
  /// </summary>
  internal static class PulseEnd
  {
    public const byte SetByReference0 = SetOutputValues.SetByReference0ResetByReference1;
    public const byte ResetByReference0 = SetOutputValues.OutsideReference0Reference1;
  }

  /// <summary>
  /// The function of output DQ0 that leaves reference value 0 free for DQ1: the output is the PLC's.
  /// </summary>
  internal static class OperationMode
  {
    public const byte ReferenceValue = 0;
  }

  /// <summary>
  /// Codes of Configuration.BehaviorDQx.CountingDirection.
  /// </summary>
  internal static class CountingDirectionValues
  {
    public const byte CountingUp = 1;
    public const byte CountingDown = 2;
    public const byte Any = 3;
  }

  /// <summary>
  /// Codes of Configuration.OperatingMode: compare the count value or the measured value.
  /// </summary>
  internal static class OperatingModeValues
  {
    public const byte CountValue = 1;
    public const byte MeasuredValue = 2;
  }

  /// <summary>
  /// Codes of the reaction to a capture event.
  /// </summary>
  internal static class CaptureEventValues
  {
    public const byte ContinueCounting = 0;
    public const byte SetValueAndContinueCounting = 1;
  }

  /// <summary>
  /// Codes of Configuration.CounterBehavior.AtLimit.
  /// </summary>
  internal static class AtLimitValues
  {
    public const byte StopCounting = 0;
    public const byte ContinueCounting = 1;
  }

  /// <summary>
  /// Codes of Configuration.CounterBehavior.SetValue: where a limit violation resets the counter to.
  /// </summary>
  internal static class SetValueValues
  {
    public const byte ToStartValue = 0;
    public const byte ToOppositeLimit = 1;
  }

  /// <summary>
  /// Codes of Configuration.CounterBehavior.AtGateStart.
  /// </summary>
  internal static class AtGateStartValues
  {
    public const byte ToStartValue = 0;
    public const byte ContinueWithCurrentValue = 1;
  }

  /// <summary>
  /// Codes of Configuration.Measuring.SelectValue, as for the SSI encoder.
  /// </summary>
  internal static class SelectValues
  {
    public const byte Frequency = 0;
    public const byte PeriodDuration = 1;
    public const byte SpeedValue = 2;
  }

  /// <summary>
  /// Codes of Configuration.Measuring.SpeedUnit, as for the SSI encoder.
  /// </summary>
  internal static class SpeedUnitValues
  {
    public const byte ms = 0;
    public const byte ms10 = 1;
    public const byte ms100 = 2;
    public const byte s = 3;
    public const byte min = 4;
  }
}
