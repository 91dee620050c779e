/*
 * Produces a standard values collection for a type descriptor context.
 */
using System.Collections;
using System.ComponentModel;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    delegate T StandardValuesComboBox<out T>(ITypeDescriptorContext context) where T : ICollection;
}
