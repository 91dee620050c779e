using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using System;

namespace Siemens.Welrator.Evvaza.Communications._Delegates
{
    /// <summary>
    /// Delegate for Getting DataLayerItem Value
    /// </summary>
    /// <param name="value">DataLayerItem</param>
    /// <returns>Value of DataLayerItem</returns>
    internal delegate object DataItemValueGet(DataLayerItem value);

    /// <summary>
    /// Delegate for Setting DataLayerItem Value
    /// </summary>
    /// <param name="value">DataLayerItem</param>
    internal delegate void DataItemValueSet(DataLayerItem value);
}
