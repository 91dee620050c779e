using System;
using System.Linq;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace HostRunner
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: HostRunner <project file> <job> [arguments]");
                foreach (var job in Host.Jobs().OrderBy(j => j.Key))
                {
                    Console.WriteLine("  " + job.Key + " " + job.Value.GetCustomAttributes(typeof(JobAttribute), false).Cast<JobAttribute>().First().Usage);
                }
                return 2;
            }
            var host = new Host(CoreProject.Load(args[0])) { Interactive = Environment.GetEnvironmentVariable("HOSTRUNNER_CLOSE") == null };
            try
            {
                object result = host.Run(args[1], args.Skip(2).ToArray());
                Console.WriteLine(result);
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
                if (Environment.GetEnvironmentVariable("HOSTRUNNER_TRACE") != null)
                {
                    Console.WriteLine(e);
                }
                return 1;
            }
            finally
            {
                Console.WriteLine(FeedbackService.AllMessages.Count + " feedback message(s)");
            }
        }
    }
}
