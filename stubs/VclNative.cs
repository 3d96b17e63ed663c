// Stand-in for Vcl.Native, the property access of the Vcl wrapper runtime: written for this project
// from the calls in src/. Each call goes to the native stand-in (stubs/native, libAudioLabVCL.so).
using System;
using System.Runtime.InteropServices;

namespace Vcl.Native
{
    /// <summary>Gets and sets named properties of a native object by handle.</summary>
    public static class Access
    {
        public static int VCL_GetIntegerProperty(int handle, string name) { return Core.VCL_GetIntegerProperty(handle, name); }
        public static void VCL_SetIntegerProperty(int handle, string name, int value) { Core.VCL_SetIntegerProperty(handle, name, value); }
        public static uint VCL_GetCardinalProperty(int handle, string name) { return Core.VCL_GetCardinalProperty(handle, name); }
        public static void VCL_SetCardinalProperty(int handle, string name, uint value) { Core.VCL_SetCardinalProperty(handle, name, value); }
        public static string VCL_GetStringProperty(int handle, string name) { return Core.VCL_GetStringProperty(handle, name); }
        public static void VCL_SetStringProperty(int handle, string name, string value) { Core.VCL_SetStringProperty(handle, name, value); }
    }

    /// <summary>The object store of the native stand-in.</summary>
    internal static class Core
    {
        const string Dll = "AudioLabVCL";

        [DllImport(Dll)] public static extern int VCL_CreateObject(string className);
        [DllImport(Dll)] public static extern void VCL_DestroyObject(int handle);
        [DllImport(Dll)] public static extern int VCL_GetSubObject(int handle, string name);
        [DllImport(Dll)] public static extern int VCL_GetIntegerProperty(int handle, string name);
        [DllImport(Dll)] public static extern void VCL_SetIntegerProperty(int handle, string name, int value);
        [DllImport(Dll)] public static extern uint VCL_GetCardinalProperty(int handle, string name);
        [DllImport(Dll)] public static extern void VCL_SetCardinalProperty(int handle, string name, uint value);
        [DllImport(Dll)] public static extern string VCL_GetStringProperty(int handle, string name);
        [DllImport(Dll)] public static extern void VCL_SetStringProperty(int handle, string name, string value);
        [DllImport(Dll)] public static extern int VCL_CollectionInsert(int handle, int index);
        [DllImport(Dll)] public static extern void VCL_CollectionDelete(int handle, int index);
        [DllImport(Dll)] public static extern int VCL_CollectionCount(int handle);
        [DllImport(Dll)] public static extern int VCL_CollectionItem(int handle, int index);
        [DllImport(Dll)] public static extern void VCL_PinRegister(int owner, string pinName);
        [DllImport(Dll)] public static extern void VCL_PinDeleted(int owner, string pinName);
        [DllImport(Dll)] public static extern void VCL_PinConnect(int sourceOwner, string sourcePin, int sinkOwner, string sinkPin);
    }
}
