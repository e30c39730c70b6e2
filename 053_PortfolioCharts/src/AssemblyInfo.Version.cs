using System.Reflection;

[assembly: AssemblyVersion("1.10.12.65")]
