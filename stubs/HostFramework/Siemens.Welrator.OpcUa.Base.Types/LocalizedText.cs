// Part of the stand-in for the host framework.
namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>A text with its locale.</summary>
    public class LocalizedText
    {
        public LocalizedText()
        {
        }

        public LocalizedText(string locale, string text)
        {
            Locale = locale;
            Text = text;
        }

        public string Locale { get; set; }

        public string Text { get; set; }

        public override string ToString() => Text;
    }
}
