namespace HostRunner.Jobs
{
    /// <summary>R1: the instruction-tree headers and tooltips of the NETCP and PEGY resource assemblies.</summary>
    internal static class Resources
    {
        [Job("R1", "<NETCP|PEGY> <key>   read a string of the resources assembly 004 or 005")]
        private static object ReadResource(Host host, string[] args)
        {
            return host.ReadResource("Siemens.Welrator.Lang." + args[0] + ".Resources", args[1]);
        }
    }
}
