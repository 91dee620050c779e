// Part of the stand-in for the host framework.
using System.Collections;
using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices
{
    public interface ICommand
    {
        string CommandID { get; }
        IList CommandObjects { get; set; }
        IDictionary<string, object> Arguments { get; set; }
        CommandResult CommandResult { get; set; }
        ICommandTarget CommandTarget { get; set; }
        IWorkingContext WorkingContext { get; }
        void AddAutomarkObjects(IEnumerable<Siemens.Automation.ObjectFrame.ICoreObject> objects);

        void AddAutomarkObject(Siemens.Automation.ObjectFrame.ICoreObject coreObject);
    }
}
