/*
 * Base for creating grid rows under a fixed parent. Subclasses build rows either empty or from a
 * node, and set attributes by name from string values.
 */
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    internal abstract class RowCreator
    {
        protected readonly IBrowsable Parent;

        public abstract IBrowsable Create();

        public abstract IBrowsable Create(object node);

        public abstract void SetAttribute(IBrowsable row, string attributeName, string value);

        protected RowCreator(IBrowsable parent)
        {
            Parent = parent;
        }
    }
}
