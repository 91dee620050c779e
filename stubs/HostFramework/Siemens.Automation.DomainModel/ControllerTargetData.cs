// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainModel
{
    public static class ControllerTargetData
    {
        public const RelationId Target = (RelationId)1;

        /// <summary>The type of the controllers (the objects of type Plc).</summary>
        public const string FullName = "Plc";
    }
}
