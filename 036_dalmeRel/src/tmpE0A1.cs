using System.Reflection;

[assembly: AssemblyVersion("1.10.14.20")]
