// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.ObjectFrame.Meta
{
    public interface IEnumerationFactory
    {
    }
}
