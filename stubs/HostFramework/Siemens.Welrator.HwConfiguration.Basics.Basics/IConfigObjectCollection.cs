// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IConfigObjectCollection : IList<IConfigBase>
    {
    }
}
