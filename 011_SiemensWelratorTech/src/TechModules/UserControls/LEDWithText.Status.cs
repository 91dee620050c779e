namespace Siemens.Welrator.Tech.TechModules.UserControls
{
    public sealed partial class LEDWithText
    {
        /// <summary>
        /// The states an LED shows through <see cref="iState"/>.
        /// </summary>
        public static class enumStatus
        {
            public const short NotActive = 0;
            public const short Active = 1;
        }
    }
}
