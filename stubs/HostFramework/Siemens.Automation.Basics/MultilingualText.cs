// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    /// <summary>A text in the project languages; the stand-in keeps one text.</summary>
    public class MultilingualText
    {
        public MultilingualText()
        {
        }

        public MultilingualText(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public override string ToString() => Text;

        public static implicit operator MultilingualText(string text) => text == null ? null : new MultilingualText(text);
    }
}
