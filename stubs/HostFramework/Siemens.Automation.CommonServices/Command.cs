// Part of the stand-in for the host framework.
using System.Collections;
using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices
{
    /// <summary>A command as the command processor creates it: an id, the objects it works on, named arguments.</summary>
    public class Command : ICommand
    {
        public Command(string commandId, IList commandObjects, IWorkingContext workingContext)
        {
            CommandID = commandId;
            CommandObjects = commandObjects ?? new ArrayList();
            WorkingContext = workingContext;
        }

        public string CommandID { get; }

        public IList CommandObjects { get; set; }

        public IDictionary<string, object> Arguments { get; set; } = new CommandArguments();

        public CommandResult CommandResult { get; set; }

        public ICommandTarget CommandTarget { get; set; }

        public IWorkingContext WorkingContext { get; }

        /// <summary>The objects the command marks as changed.</summary>
        public List<Siemens.Automation.ObjectFrame.ICoreObject> AutomarkObjects { get; } = new List<Siemens.Automation.ObjectFrame.ICoreObject>();

        public void AddAutomarkObjects(IEnumerable<Siemens.Automation.ObjectFrame.ICoreObject> objects) => AutomarkObjects.AddRange(objects);

        public void AddAutomarkObject(Siemens.Automation.ObjectFrame.ICoreObject coreObject) => AutomarkObjects.Add(coreObject);
    }
}
