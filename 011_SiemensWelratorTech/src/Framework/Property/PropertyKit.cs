using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The validation state of a property with its message.
  /// </summary>
  public class RolloutInfo : TfRolloutInfo
  {
    public RolloutInfo()
    {
    }

    public RolloutInfo(MultiLanguageString errorMessage, Siemens.Automation.Basics.DataBinding.ErrorState errorState)
      : base(errorMessage, errorState)
    {
    }
  }
}
