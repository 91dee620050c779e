// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.Multiuser.Classification
{
    /// <summary>Tells the multiuser server how an object of a type is classified.</summary>
    public interface IObjectClassifier
    {
        IObjectClassification Classify(ICoreObject coreObject, ICorePersistence persistence);
    }
}
