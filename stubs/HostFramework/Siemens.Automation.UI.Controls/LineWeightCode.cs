// Part of the stand-in for the host framework.
namespace Siemens.Automation.UI.Controls
{
    /// <summary>Line weights of group boxes.</summary>
    public static class LineWeightCode
    {
        public const float None = 0f;

        public const float Thin = 1f;

        public const float Thick = 2f;
    }
}
