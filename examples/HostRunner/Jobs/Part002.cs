/*
 * Runs two converters on the "OUCWizardConnections" attribute across a project's objects and
 * returns a text dump of the result. Convert loads the converters through the DLC manager by id,
 * and passes one shared ConvertInfo, ConverterSupport and context to every call. It runs two
 * cycles over the same object list and calls PassHookCycle after each object. It records each
 * object's attribute value after the first cycle, then appends Print's dump of attributes and
 * remote-target links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Conversion;
using Siemens.Welrator.HwConfiguration.Basics.Conversion;
using Siemens.Welrator.HwConfiguration.Connections.Constants;

namespace HostRunner.Jobs
{
    /// <summary>C12 (002): the project conversion of the "OUCWizardConnections" attribute of controllers.</summary>
    internal static class Part002
    {
        private const string Namespace = "Siemens.Welrator.Evvaza.Communications.Conversion.";

        /// <summary>The converters in the order the host configures them, both on the same attribute.</summary>
        private static readonly string[] s_Converters =
        {
            Namespace + "OucWizardConnectionsAttributeConverter",
            Namespace + "OucWizardConnectionsProgConnPointConverter"
        };

        [Job("C12", "   convert the OUCWizardConnections attribute of the project's controllers (002) and print the model")]
        private static object Convert(Host host, string[] args)
        {
            // Select keeps the order of s_Converters. The cast throws if a loaded object is not an
            // IConverter.
            var converters = s_Converters.Select(id => (IConverter)host.WorkingContext.DlcManager.Load(id)).ToList();
            var context = new ConverterContext
            {
                { "attributeSet", typeof(IPersistentExpandoData).FullName },
                { "attributeName", "OUCWizardConnections" }
            };
            var info = new ConvertInfo();
            var support = new ConverterSupport();
            // The list is taken once, so both cycles visit the same objects, and an object added
            // during conversion is never converted here.
            List<CoreObject> objects = host.Project.AllObjects.ToList();
            var firstPass = new StringBuilder();
            // two hook cycles: the ids are turned into names before the post hook, the points are made in it
            for (int cycle = 0; cycle < 2; cycle++)
            {
                foreach (CoreObject coreObject in objects)
                {
                    foreach (IConverter converter in converters)
                    {
                        // A false result stops the whole job, and the message names the converter
                        // type and the object.
                        if (!converter.Convert(coreObject, info, support, context))
                        {
                            throw new InvalidOperationException(converter.GetType().Name + " failed on " + coreObject.Name);
                        }
                    }
                    // This runs once per object per cycle, after all converters, so each object
                    // passes the hook twice.
                    info.PassHookCycle(coreObject);
                    if (cycle == 0 && coreObject.GetAttribute(context["attributeName"]) != null)
                    {
                        firstPass.AppendLine(coreObject.Name + " after the first pass: " + coreObject.GetAttribute(context["attributeName"]));
                    }
                }
            }
            // firstPass is empty when no object had the attribute after the first cycle.
            return firstPass + Print(host.Project);
        }

        /// <summary>The project's objects with their attributes and links; a GUID of an object is shown as its path.</summary>
        private static string Print(CoreProject project)
        {
            // Keys are GUID strings, so an attribute value whose ToString matches a GUID can be
            // looked up. A duplicate GUID makes ToDictionary throw.
            Dictionary<string, string> paths = project.AllObjects.ToDictionary(o => o.Guid.ToString(), CoreProject.PathOf);
            var text = new StringBuilder();
            foreach (CoreObject coreObject in project.AllObjects)
            {
                // The indent is two spaces per '/' in the path; for example, "P/C/X" gives four
                // spaces.
                string indent = new string(' ', 2 * (CoreProject.PathOf(coreObject).Count(c => c == '/')));
                text.AppendLine(indent + coreObject.Name + " [" + coreObject.TypeName + "]");
                // Ordinal sorting keeps the attribute order stable from run to run.
                foreach (KeyValuePair<string, object> attribute in coreObject.Attributes.OrderBy(a => a.Key, StringComparer.Ordinal))
                {
                    object value = attribute.Value;
                    // A long stored under ConnCharacteristics is printed as ConnFlags names rather
                    // than as a number.
                    if (attribute.Key == "ConnCharacteristics" && value is long flags)
                    {
                        value = (ConnFlags)flags;
                    }
                    else if (value != null && paths.TryGetValue(value.ToString(), out string path))
                    {
                        value = path;
                    }
                    text.AppendLine(indent + "  " + attribute.Key + " = " + value);
                }
                foreach (RelationId relation in new[] { Siemens.Welrator.HwConfiguration.Connections.Model.BlockConnectionPointData.Conn2RemoteTargets })
                {
                    foreach (ICoreObject target in coreObject.GetLinkedObjects(relation))
                    {
                        // A null link entry is printed as "(no target)" instead of throwing.
                        text.AppendLine(indent + "  -> " + (target == null ? "(no target)" : target.Name));
                    }
                }
            }
            // TrimEnd drops the newline left by the last AppendLine.
            return text.ToString().TrimEnd();
        }
    }
}
