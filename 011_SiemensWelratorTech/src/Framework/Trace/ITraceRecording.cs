namespace Siemens.Welrator.Tech.Framework.Trace
{
  /// <summary>The recording of a trace: started with a sample time, stopped, reset.</summary>
  public interface ITraceRecording
  {
    bool IsRecording();

    /// <summary>Starts recording with one sample every cycleTimeInMilliseconds.</summary>
    void StartRecording(double cycleTimeInMilliseconds);

    void StopRecording();

    /// <summary>Drops the recorded samples.</summary>
    void Reset();
  }
}
