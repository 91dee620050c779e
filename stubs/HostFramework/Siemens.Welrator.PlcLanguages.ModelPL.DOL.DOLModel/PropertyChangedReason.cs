// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.ModelPL.DOL.DOLModel
{
    public class PropertyChangedReason
    {
        public static dynamic All { get; set; }
    
        public static PropertyChangedReason PropertyValueChanged { get; } = new PropertyChangedReason();
        public static PropertyChangedReason EnableStateChanged { get; } = new PropertyChangedReason();
    }
}
