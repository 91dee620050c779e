// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame
{
    public interface ICultureManager
    {
        dynamic EditingCulture { get; set; }

        /// <summary>The cultures the project uses.</summary>
        System.Collections.Generic.IList<System.Globalization.CultureInfo> GetUsedCultures();
    }
}
