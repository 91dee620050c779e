using System;

namespace Siemens.Welrator.Tech.TmBase.Step7
{
    /// <summary>
    /// A value or a type name that does not convert between S7 notation and a .NET type.
    /// </summary>
    [Serializable]
    public class TypeConversionException : Exception
    {
        public TypeConversionException(string message)
            : base(message)
        {
        }
    }
}
