// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.DataBinding
{
    public class TreeNodeTypeConverter : System.ComponentModel.TypeConverter
    {
        public TreeNodeTypeConverter()
        {
        }

        public TreeNodeTypeConverter(params object[] args)
        {
        }
    }
}
