// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>A property adapter that tells when its value changes.</summary>
    public interface INotifyPropertyValueChanged
    {
        event EventHandler PropertyValueChanged;
    }
}
