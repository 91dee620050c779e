using System;
using System.Collections;
using System.ComponentModel;

namespace Siemens.Welrator.Evvaza.Communications._Delegates
{
    /// <summary>
    /// Delegate that provides the standard values of a combo box.
    /// </summary>
    /// <typeparam name="T">Collection type of the standard values</typeparam>
    /// <param name="context">The type descriptor context.</param>
    /// <returns>The standard values.</returns>
    internal delegate T StandardValuesComboBox<T>(ITypeDescriptorContext context) where T : ICollection;
}
