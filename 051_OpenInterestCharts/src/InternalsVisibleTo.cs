// Lets the test project reach the part's internal classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
