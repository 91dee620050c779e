using System.Runtime.CompilerServices;

// The screens of the OPC UA editors (part 008) and the tests use the business logic's internal types.
[assembly: InternalsVisibleTo("Siemens.Welrator.OpcUa.UserInterface")]
[assembly: InternalsVisibleTo("Welrator.Tests")]
