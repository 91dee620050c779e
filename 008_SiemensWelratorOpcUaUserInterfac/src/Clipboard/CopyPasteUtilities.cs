using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.Base.Transformation;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    /// Provides useful methods for the keywords control.
    /// </summary>
    internal static class CopyPasteUtilities
    {
        /// <summary>
        /// Inspects the first command object of the given command.
        /// </summary>
        /// <typeparam name="TypeOfRow">The type of the data grid row.</typeparam>
        /// <param name="command">The command that contains the objects that shall be written to the clipboard.</param>
        /// <param name="serviceId">The service id of the source service.</param>
        public static void PrepareCommand<TypeOfRow>(ICommand command, string serviceId)
        {
            if (command?.CommandObjects == null)
            {
                return;
            }

            if (command.CommandObjects.Count <= 0)
            {
                return;
            }

            // The cast result is discarded, so this method has no observable effect beyond the
            // null and count checks.
            _ = command.CommandObjects[0] as ICoreObject;
        }

        /// <summary>
        /// Checks if the clipboard was a cut operation and returns the reflected data grid.
        /// </summary>
        /// <param name="workingContext">The working context.</param>
        /// <param name="typeOfSource">The source <see cref="Type"/>.</param>
        /// <param name="source">The source from which the clipboard operation was called.</param>
        /// <returns>True if cut was performed.</returns>
        public static bool IsCutOperation(IWorkingContext workingContext, Type typeOfSource, out IBrowsable source)
        {
            var utility = ClipboardUtility.CreateDestinationSiteUtility(workingContext);
            // Cut is inferred only from the presence of an extended-role clipboard object whose
            // type matches; no other cut flag is read.
            return GetExtendedObjectsOnClipboard(utility, typeOfSource, out source) != null;
        }

        /// <summary>
        /// Matching is by substring of the simple type name, not by type identity, so any type
        /// whose name contains the given name also matches. The first match wins.
        /// </summary>
        private static IBrowsable FindType(IEnumerable<IBrowsable> browsables, Type typeOfSource)
        {
            foreach (var sourceObject in browsables)
            {
                var realType = sourceObject.GetType();
                var typeName = typeOfSource.Name;
                if (realType.Name.Contains(typeName))
                {
                    return sourceObject;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks if the <see cref="ITargetClipboardObject"/> objects of the given <see cref="IClipboardUtility"/> matches the given type.
        /// If matches the real objects and a reference to the reflected data grid will be returned.
        /// </summary>
        /// <param name="utility">The utility which gets the clipboard data from.</param>
        /// <param name="typeOfSource">The type of objects that are allowed to be returned.</param>
        /// <param name="source">The reflected data grid.</param>
        /// <returns>The clipboard data objects.</returns>
        private static ITargetClipboardObjectList GetDescriptorsOnClipboard(IClipboardUtility utility, Type typeOfSource, out IBrowsable source)
        {
            source = null;
            var formatter = utility.Formatter;
            if (formatter?.ClipboardTypeDescriptors == null || formatter.ClipboardTypeDescriptors.Count <= 0)
            {
                return null;
            }

            // Objects with every role are returned, but the source is looked up among the type
            // descriptors rather than among these objects.
            var clipboardObjects = formatter.GetClipboardObjects(ClipboardObjectRoleFilter.MatchAll);

            var clipboardDescriptors = formatter.ClipboardTypeDescriptors.ToList();
            var browsables = clipboardDescriptors.OfType<IBrowsable>().ToList();

            source = FindType(browsables, typeOfSource);
            if (source != null)
            {
                return clipboardObjects;
            }

            return null;
        }

        /// <summary>
        /// Checks if the <see cref="ITargetClipboardObject"/> objects extended role of the given <see cref="IClipboardUtility"/> matches the given type.
        /// If matches the real objects and a reference to the reflected data grid will be returned.
        /// </summary>
        /// <param name="utility">The utility which gets the clipboard data from.</param>
        /// <param name="typeOfSource">The type of objects that are allowed to be returned.</param>
        /// <param name="source">The reflected data grid.</param>
        /// <returns>The clipboard data objects.</returns>
        private static ITargetClipboardObjectList GetExtendedObjectsOnClipboard(IClipboardUtility utility, Type typeOfSource, out IBrowsable source)
        {
            source = null;
            var formatter = utility.Formatter;
            if (formatter?.ClipboardTypeDescriptors == null || formatter.ClipboardTypeDescriptors.Count <= 0)
            {
                return null;
            }

            // Only objects with the extended role are read; their real objects are searched for
            // the source.
            var clipboardObjects = formatter.GetClipboardObjects(ClipboardObjectRoleFilter.MatchExtended);

            var objects = clipboardObjects.Select(o => (object)o.RealObject).ToList();
            var browsables = objects.OfType<IBrowsable>().ToList();

            source = FindType(browsables, typeOfSource);
            if (source != null)
            {
                return clipboardObjects;
            }

            return null;
        }

        /// <summary>
        /// Determines whether selection contains only full selected rows of the grid.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <param name="gridColumns">The data grid columns.</param>
        /// <returns>
        ///   <c>true</c> if this selection contains only full selected rows; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsOnlyCompleteRowSelection(Selection selection, IColumnAccess gridColumns)
        {
            // A null selection or null column set counts as not a complete-row selection.
            if (selection == null || gridColumns == null)
            {
                return false;
            }

            // An area that covers every column passes directly. Otherwise each of its rows must
            // also appear in some other area that covers every column; a null row identifier fails
            // the check.
            foreach (var area in selection)
            {
                if (selection.CheckRowSelected(area.ColumnIdentifiers, gridColumns))
                {
                    continue;
                }

                foreach (var rowIdentifier in (object[])area.RowIdentifiers)
                {
                    var isAreaFound = false;
                    if (rowIdentifier != null)
                    {
                        foreach (var innerArea in selection)
                        {
                            if (null == innerArea || !innerArea.ContainsRowIdentifier(rowIdentifier) || !selection.CheckRowSelected(innerArea.ColumnIdentifiers, gridColumns))
                            {
                                continue;
                            }

                            isAreaFound = true;
                            break;
                        }
                    }

                    if (!isAreaFound)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
