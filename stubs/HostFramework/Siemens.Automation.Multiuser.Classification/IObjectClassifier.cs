// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.Multiuser.Classification
{
    /// <summary>Classifies the objects a business-logic factory makes, for multiuser engineering.</summary>
    public interface IObjectClassifier
    {
        IObjectClassification Classify(ICoreObject coreObject, ICorePersistence persistence);
    }
}
