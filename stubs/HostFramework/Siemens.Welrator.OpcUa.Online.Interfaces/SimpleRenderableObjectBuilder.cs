// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public class SimpleRenderableObjectBuilder
    {
        public dynamic CreateToolBar(params object[] args) { return null; }
    }
}
