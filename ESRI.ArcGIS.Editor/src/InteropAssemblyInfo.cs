using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;

[assembly:AssemblyVersion("9.1.0.722")]
[assembly: System.Security.SecurityTransparent]
[assembly:ComVisible(false)]
[assembly:ImportedFromTypeLib("ESRI_Editor_Module")]
[assembly:PermissionSet(SecurityAction.RequestMinimum, Name="FullTrust")]
