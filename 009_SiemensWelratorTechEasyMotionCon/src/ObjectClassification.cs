/*
 * Empty subclass that inherits all its behavior from ObjectClassificationBase.
 */
using Siemens.Automation.Multiuser.Classification;

namespace Siemens.Welrator.Tech.EasyMotionControl
{
    class ObjectClassification : ObjectClassificationBase
    {
    }
}
