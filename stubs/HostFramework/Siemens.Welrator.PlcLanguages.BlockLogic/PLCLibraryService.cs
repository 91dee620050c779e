// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using System;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.PLInternal;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// The PLC library, loaded by the host id "BlockLogic.PLCLibraryService" (the host registers it): a
    /// controller offers the types its attribute PlcTypes lists (ids separated by commas), and each type for
    /// which it holds the attribute "Library.&lt;type id&gt;", whose value is the version shown for it (for example "V1.0").
    /// </summary>
    public class PLCLibraryService : StandInDlc, IPLCLibraryService, IPLCLibraryServiceInternal
    {
        public object FindPlcType(Guid typeObject, ICoreObject target)
        {
            string typeObjectId = typeObject.ToString();
            string types = (target as CoreObject)?.GetAttribute("PlcTypes") as string;
            if (typeObjectId == null || types == null)
            {
                return GetDisplayVersion(typeObjectId, target);
            }
            return types.Split(',').Select(t => t.Trim()).FirstOrDefault(t => string.Equals(t, typeObjectId, StringComparison.OrdinalIgnoreCase)) ?? GetDisplayVersion(typeObjectId, target);
        }

        public dynamic FindPlcLibraryElement(object p0, object p1, object p2) => default;

        public dynamic CopyPlcLibraryObjectToProject(object p0, object p1, object p2) => default;

        public const string DlcId = "BlockLogic.PLCLibraryService";

        public object FindPlcType(object typeObjectId, ICoreObject target)
        {
            return GetDisplayVersion(typeObjectId, target);
        }

        public string GetDisplayVersion(object typeObjectId, ICoreObject target)
        {
            return typeObjectId == null ? null : (target as CoreObject)?.GetAttribute("Library." + typeObjectId) as string;
        }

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
