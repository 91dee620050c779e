using System;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications._Enums;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>
    /// One part (start, length or type) of an ANY-pointer parameter shown as its own property; the
    /// <see cref="DataAnypointerPropertyContainer"/> answers its requests for data and validation.
    /// </summary>
    internal interface IDataAnyPointerPropertyAdapter : IPropertyAdapter
    {
        AnyPointerAdapterType AnyPointerAdapterType { get; set; }

        bool Mandatory { get; set; }

        string Value { get; set; }

        bool Valid { get; }

        event RequestAnyPointerPropertyAdapterDataDelegate RequestData;

        event EventHandler AnyPointerPropertyAdapterChanged;

        event IsAnyPointerPropertyAdapterRequiredDelegate AnyPointerPropertyAdapterRequired;

        event IsAnyPointerPropertyAdapterValidValueDelegate AnyPointerPropertyAdapterValidValue;

        void SetValue(string value, bool raisePropertyChanged);

        void SetPropertyName(string propertyName);

        void SetPropertyType(Type propertyType);

        void SetRegexPattern(string pattern);

        void ClearCachedData();

        void ForceValidation();

        void OnPropertyChanged(PropertyAdapterUpdateEventArgs e);
    }
}
