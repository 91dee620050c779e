// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.API.OpcUa.Nodes
{
    public class ConfirmationResult
    {
        public static dynamic Yes { get; set; }
    }
}
