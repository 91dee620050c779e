/*
 * Chooses an icon for a browsable: the type info's own icon, unless the browsable's property
 * container holds an ImageResource under "FinalIcon".
 */
#region Using directives

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;

#endregion

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
	internal static class IBrowsableTypeInfoExtension
	{
		public static ImageResource GetIcon(this IBrowsableTypeInfo t, IBrowsable b)
		{
			var result = t.GetIcon();
			var pc = b.AccessService<IPropertyContainer>();
			if (pc == null)
			{
				return result;
			}
			var pa = pc["FinalIcon"];
			if (pa == null)
			{
				return result;
			}
			// A property value of any other type also falls back to the default icon.
			return pa.PropertyValue as ImageResource ?? result;
		}
	}
}
