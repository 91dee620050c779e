// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    /// <summary>Links connection points to other objects by relation.</summary>
    public interface IConnLinkModel
    {
        void AddConnLink(ICoreObject connPoint, int relation, ICoreObject target);
    }
}
