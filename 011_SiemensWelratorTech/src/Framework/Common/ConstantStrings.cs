namespace Siemens.Welrator.Tech.Framework.Common
{
  /// <summary>
  /// Ids shared by the technology objects.
  /// </summary>
  public static class ConstantStrings
  {
    public static class Tech
    {
      /// <summary>
      /// DLC id of the manager handing out the business logic of a technology object.
      /// </summary>
      public const string TOBusinessLogicManagerId = "Siemens.Welrator.Tech.Framework.BusinessLogic.TOBusinessLogicManager";
    }
  }
}
