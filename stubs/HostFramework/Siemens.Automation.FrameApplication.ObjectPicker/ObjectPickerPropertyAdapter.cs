// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.FrameApplication.ObjectPicker
{
    /// <summary>The property adapter of an object picker: holds the picked object.</summary>
    public class ObjectPickerPropertyAdapter : PropertyAdapter<object>
    {
        public ObjectPickerPropertyAdapter(string propertyName, IObjectPickerContext objectPickerContext, IServiceProvider services)
            : base(propertyName, null)
        {
            ObjectPickerContext = objectPickerContext;
            Services = services;
            TypeConverter = new PickedObjectConverter();
        }

        public IObjectPickerContext ObjectPickerContext { get; }

        public IServiceProvider Services { get; }

        public override object GetService(Type serviceType) => base.GetService(serviceType) ?? Services?.GetService(serviceType);

        /// <summary>Shows the picked object by its name.</summary>
        private class PickedObjectConverter : System.ComponentModel.TypeConverter
        {
            public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                return destinationType == typeof(string) && value is Siemens.Automation.ObjectFrame.CoreObject picked ? picked.Name : base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }
}
