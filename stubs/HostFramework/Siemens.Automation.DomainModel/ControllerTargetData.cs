// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using System;
using System.Collections.Generic;

namespace Siemens.Automation.DomainModel
{
    /// <summary>The object type of a controller target.</summary>
    public class ControllerTargetData : CoreTarget
    {
        public static readonly string FullName = typeof(ControllerTargetData).FullName;

        public const RelationId Target = (RelationId)1;

        /// <summary>The type of the controllers (the objects of type Plc).</summary>
    }
}
