using System.Reflection;
[assembly: AssemblyVersionAttribute("9.1.0.722")]
