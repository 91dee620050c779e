using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.TmBase.Editor
{
    internal partial class Editor
    {
        /// <summary>
        /// Shows the editor with the arguments of the command that opened it.
        /// </summary>
        public void Show(IDictionary<string, object> commandArguments)
        {
            var arguments = new NameObjectCollection();
            foreach (var argument in commandArguments)
            {
                arguments.Add(argument.Key, argument.Value);
            }
            Show(arguments);
        }
    }
}
