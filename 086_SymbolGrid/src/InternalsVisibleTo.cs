// Lets the test project (tests/Tests.csproj, assembly "Tests") reach this part's internal classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
