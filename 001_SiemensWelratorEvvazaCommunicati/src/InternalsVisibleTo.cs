using System.Runtime.CompilerServices;

// The start runs the part's jobs through its internal classes, as the host does; the tests run the jobs.
[assembly: InternalsVisibleTo("HostRunner")]
[assembly: InternalsVisibleTo("Welrator.Tests")]
