// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Clipboard
{
    public abstract class CommonClipboard
    {
    }
}
