// Part of the stand-in for the host framework.
using System.Linq;
using System.Text.RegularExpressions;

namespace Siemens.Automation.ObjectFrame.NameService
{
    /// <summary>
    /// Gives an object a name unique among its siblings: the name asked for when no sibling holds it, else the name
    /// (without a trailing "_n") with the first free "_n".
    /// </summary>
    public class UniqueNameService : INameService
    {
        /// <summary>(object, name attribute, name, generated)</summary>
        public dynamic SetUniqueValue(params object[] args)
        {
            var coreObject = args.Length > 2 ? args[0] as CoreObject : null;
            string name = args.Length > 2 ? args[2] as string : null;
            if (coreObject == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            var taken = (coreObject.Parent?.Children ?? new System.Collections.Generic.List<CoreObject>()).Where(c => c != coreObject).Select(c => c.Name).ToList();
            string unique = name;
            string stem = Regex.Replace(name, "_[0-9]+$", string.Empty);
            for (int i = 1; taken.Contains(unique); i++)
            {
                unique = stem + "_" + i;
            }
            coreObject.SetAttribute("Name", unique);
            return unique;
        }
    }
}
