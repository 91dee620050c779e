// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    /// <summary>
    /// Finds the DLC of a service interface: the class of the same name without the leading I,
    /// in the interface's namespace (ICommandProcessor gives CommandProcessor).
    /// </summary>
    public class DlcResolver
    {
        private readonly IWorkingContext m_WorkingContext;

        public DlcResolver(IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
        }

        public T Get<T>() where T : class
        {
            string name = typeof(T).Name;
            string id = typeof(T).Namespace + "." + (name.StartsWith("I") ? name.Substring(1) : name);
            return m_WorkingContext.DlcManager.Load(id) as T;
        }
    }
}
