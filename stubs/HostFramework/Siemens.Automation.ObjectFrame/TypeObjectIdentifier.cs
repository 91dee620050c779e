// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// The id of the library type an object is an instance of, as the project file gives it: a
    /// Guid, or a type name; it reads as a Guid (empty for a name) and as its text.
    /// </summary>
    [TypeConverter(typeof(TypeObjectIdentifierConverter))]
    public struct TypeObjectIdentifier
    {
        public TypeObjectIdentifier(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public static implicit operator Guid(TypeObjectIdentifier id) => Guid.TryParse(id.Text, out Guid guid) ? guid : Guid.Empty;

        public static implicit operator Guid?(TypeObjectIdentifier id) => (Guid)id;

        public static implicit operator TypeObjectIdentifier(Guid guid) => new TypeObjectIdentifier(guid.ToString());

        public override string ToString() => Text ?? string.Empty;
    }

    /// <summary>Reads a type object id from its text.</summary>
    public class TypeObjectIdentifierConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return value is string text ? new TypeObjectIdentifier(text) : base.ConvertFrom(context, culture, value);
        }
    }
}
