namespace Siemens.Welrator.Tech.Framework.Common
{
  public class LEDFacade
  {
  }
}
