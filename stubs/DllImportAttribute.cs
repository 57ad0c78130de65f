// Stand-in for System.Runtime.InteropServices.DllImportAttribute as Module1 writes it:
// DllImport("", EntryPoint="") names no library, so this program-wide attribute lets those
// lines compile as plain externs, which the link step (link/) binds to the stand-in.
using System;
using System.Runtime.InteropServices;

[AttributeUsage(AttributeTargets.Method)]
internal sealed class DllImportAttribute : Attribute
{
    public DllImportAttribute(string dllName)
    {
        Value = dllName;
    }

    public string Value { get; }
    public string EntryPoint;
    public CallingConvention CallingConvention;
    public bool SetLastError;
}
