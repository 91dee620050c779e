/*
 * Resolves clipboard objects for drag and drop by returning a new DragDropDataProvider on every
 * call. Both overloads ignore the working context, the description or source object and the
 * clipboard type, so they behave the same.
 */
using System;
using System.Xml;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.UserInterface.DragDrop;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class DragDropDataProviderResolverDlc : DlcBase, IObjectResolver
    {
        /// <inheritdoc/>
        public object ResolveObject(IWorkingContext workingContext, XmlReader objectDescription, IClipboardTypeDescriptor clipboardType)
        {
            // The XML object description is never read, and the provider is built without any
            // input.
            return new DragDropDataProvider();
        }

        /// <inheritdoc/>
        public object ResolveObject(IWorkingContext workingContext, IClipboardFormattable sourceObject, IClipboardTypeDescriptor clipboardType)
        {
            // This gives the same result as the XML overload, so drops from either kind of source
            // get a provider of the same type.
            return new DragDropDataProvider();
        }

        /// <summary>
        /// The ID of the <see cref="DragDropDataProviderResolverDlc"/>.
        /// </summary>
        public static String DlcId { get; } = typeof(DragDropDataProviderResolverDlc).FullName;
    }
}
