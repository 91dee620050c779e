using System;

namespace HostRunner
{
    /// <summary>
    /// Marks a job of the start: a static method <c>object Name(Host host, string[] args)</c> whose result
    /// the runner prints.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JobAttribute : Attribute
    {
        public JobAttribute(string id, string usage)
        {
            Id = id;
            Usage = usage;
        }

        public string Id { get; }

        public string Usage { get; }
    }
}
