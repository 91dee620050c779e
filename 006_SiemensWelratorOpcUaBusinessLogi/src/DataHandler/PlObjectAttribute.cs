using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    /// <summary>
    /// Marks a node class as a PL object: the class id of the object and the type of its PL class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    internal sealed class PlObjectAttribute : Attribute
    {
        public string ClassIdGuid { get; set; }

        public Type PlClassType { get; set; }
    }
}
