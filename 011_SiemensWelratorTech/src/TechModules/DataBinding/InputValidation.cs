/*
 * Accepts an input string only when every character appears in the allowed set given to the
 * constructor. An empty input passes, and the type context, culture and error info are not used.
 */
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    internal class InputValidation : IPropertyValidateInput
    {
        private readonly string m_ValidChars;

        public InputValidation(string validChars)
        {
            m_ValidChars = validChars;
        }

        public bool ValidateInput(string inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            var validChars = m_ValidChars.ToCharArray();

            return !inputValue.Any(c => !validChars.Contains(c));
        }
    }
}
