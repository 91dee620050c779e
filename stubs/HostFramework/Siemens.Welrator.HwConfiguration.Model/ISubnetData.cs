// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Model
{
    public interface ISubnetData
    {
        dynamic NetSubnetId { get; set; }
        dynamic NetType { get; set; }
    }
}
