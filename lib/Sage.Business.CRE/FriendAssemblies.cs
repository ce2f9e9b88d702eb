using System.Runtime.CompilerServices;

// The host and the tests play the parts of this assembly that were not shipped (the MoveService
// orchestrator, the entity framework), which use its internal classes.
[assembly: InternalsVisibleTo("BackEndHost")]
[assembly: InternalsVisibleTo("BackEnd.Tests")]
