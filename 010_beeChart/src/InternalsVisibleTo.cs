// Lets tests/Tests.csproj reach the internal save/read and old-format conversion members.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
