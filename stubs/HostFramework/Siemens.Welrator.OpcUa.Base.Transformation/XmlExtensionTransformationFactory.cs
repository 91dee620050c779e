// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public class XmlExtensionTransformationFactory
    {
        public static dynamic Create(params object[] args) => null;
    }
}
