using System.Runtime.CompilerServices;

// The tests (tests/MPControl.Tests.csproj) drive the internal workers and Program's tables.
[assembly: InternalsVisibleTo("MPControl.Tests")]
