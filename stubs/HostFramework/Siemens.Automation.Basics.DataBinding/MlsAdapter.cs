// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.DataBinding
{
    public class MlsAdapter : PropertyAdapter<MultiLanguageString>
    {
        public MlsAdapter(string propertyName, MultiLanguageString value) : base(propertyName, value)
        {
            ReadOnly = true;
        }
    }
}
