/*
 * Paints a node list handler value with an icon that depends on which kind of client interface
 * list contains it. GetDisplayData looks through the lists of the handler given to the constructor
 * for an entry with the same CoreObjectId. The key of the first list that matches chooses the
 * read, write or method icon, and the value's name becomes the text.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Linq;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.Resources; //lint !e1574 //justification 'type reference is used for retrieving the resources'

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    internal class DataAccessTypeEditor : OpcUaTypeEditor
    {
        public DataAccessTypeEditor(object value, IClientInterfaceListsHandler handler)
        {
            Value = value;
            Handler = handler;
        }

        /// <summary>
        /// Gets an associated stored value of this UI type editor.
        /// </summary>
        protected override object Value { get; }

        public override void PaintValue(PaintValueEventArgs e)
        {
            var t = ThemeManager.Instance.GetTheme();

            var data = GetDisplayData(e.Value);

            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

            // No icon is drawn when none was found; the text, then empty, is still drawn.
            if (data.Value != null)
            {
                e.Graphics.DrawIcon(data.Value, IconX, IconY);
            }

            e.Graphics.DrawString(data.Key, t.Font.Default, t.Brush.Font, TextX, TextY);
        }

        /// <summary>
        /// Returns an empty name and a null icon when there is no handler, the value is not a
        /// NodeListHandler, or no list holds a matching entry.
        /// </summary>
        private KeyValuePair<string, Icon> GetDisplayData(object value)
        {
            NodeListHandler listHandlerValue = value as NodeListHandler;

            if (Handler == null || listHandlerValue == null)
            {
                return new KeyValuePair<string, Icon>(string.Empty, null);
            }

            var clientHandlers = Handler.GetClientInterfaceHandlers;

            // The search stops at the first list type that has a match. A match under a key other
            // than "Read", "Write" or "Method" returns the empty result without checking the
            // remaining lists.
            foreach (var listType in clientHandlers.Keys)
            {
                var matchedHandler =
                       clientHandlers[listType].FirstOrDefault(x => x.CoreObjectId == listHandlerValue.CoreObjectId);

                if (matchedHandler != null)
                {
                    switch (listType)
                    {
                        case "Read":
                            return new KeyValuePair<string, Icon>(listHandlerValue.Name,
                                Siemens.Welrator.OpcUa.Resources.BusinessLogic.ICO_PE_OPC_UA_ReadList_Small);
                        case "Write":
                            return new KeyValuePair<string, Icon>(listHandlerValue.Name,
                                Siemens.Welrator.OpcUa.Resources.BusinessLogic.ICO_PE_OPC_UA_WriteList_Small);
                        case "Method":
                            return new KeyValuePair<string, Icon>(listHandlerValue.Name,
                                Siemens.Welrator.OpcUa.Resources.BusinessLogic.ICO_PE_OPC_UA_MethodList_Small);

                        default:
                            return new KeyValuePair<string, Icon>(string.Empty, null);
                    }

                }
            }

            return new KeyValuePair<string, Icon>(string.Empty, null);
        }
    }
}
