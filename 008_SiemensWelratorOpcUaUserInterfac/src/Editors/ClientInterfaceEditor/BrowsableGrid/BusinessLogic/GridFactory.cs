/*
 * Maps a grid kind name to its grid factory. Create switches over the three names that
 * FactoryNames lists and passes the working context and view to the factory it picks. Any other
 * name, null included, yields null.
 */
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.BusinessLogic
{
    internal static class GridFactory
    {
        public static string[] FactoryNames()
        {
            // These strings must match the case labels in Create exactly, since both the switch
            // and the == test compare ordinally and case-sensitively, so "treeview" matches
            // neither.
            return new[] {"EditorGrid", "ReadWriteList", "TreeView"};
        }

        private static bool HasFactoryName(string factoryName)
        {
            return FactoryNames().Any(n => n == factoryName);
        }


        public static IGridFactory Create(IWorkingContext workingContext, IView view, string factoryName)
        {
            switch (factoryName)
            {
                case "EditorGrid":
                    return new OpcUaEditorGridFactory(workingContext, view);
                case "ReadWriteList":
                    return new OpcUaReadWriteListFactory(workingContext, view);
                case "TreeView":
                    return new OpcUaTreeViewGridFactory(workingContext, view);
                default:
                    // An unknown name gives null rather than an exception, so callers get no
                    // factory for a name outside FactoryNames.
                    return null;
            }
        }
    }
}
