// Part of the stand-in for the host framework.
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// The system library of the in-memory project: every name is a library element; copying one into
    /// a controller adds a data type of that name to it (once).
    /// </summary>
    public class PLCLibraryService : ServiceDlc, IPLCLibraryService
    {
        public IPLCLibraryElement FindPlcLibraryElement(string name, ICoreObject target, LibraryElementNamespace libraryNamespace)
        {
            return string.IsNullOrEmpty(name) ? null : new Element(name, libraryNamespace);
        }

        public ICoreObject CopyPlcLibraryObjectToProject(IPLCLibraryElement element, ICoreObject target, bool overwrite)
        {
            var owner = target as CoreObject;
            if (owner == null || element == null)
            {
                return null;
            }
            CoreObject existing = owner.Children.FirstOrDefault(c => c.IsTypeOf("DataType") && c.Name == element.Name);
            return existing ?? owner.AddChild(new CoreObject("DataType", element.Name));
        }

        private class Element : IPLCLibraryElement
        {
            public Element(string name, LibraryElementNamespace libraryNamespace)
            {
                Name = name;
                Namespace = libraryNamespace;
            }

            public string Name { get; }

            public LibraryElementNamespace Namespace { get; }
        }
    }
}
