// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics
{
    public class MultilingualText
    {

        public MultilingualText(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public static implicit operator MultilingualText(string text) => text == null ? null : new MultilingualText(text);

        public static explicit operator MultilingualText(MultiLanguageString text) => new MultilingualText(text?.ToString());

        public override string ToString() => Text;

        public MultilingualText()
        {
        }
    }
}
