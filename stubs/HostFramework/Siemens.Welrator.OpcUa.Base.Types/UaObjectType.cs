// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaObjectType : UaType
    {
    }
}
