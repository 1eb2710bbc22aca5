using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace AxMRDLLC202.Classes
{
    /// <summary>
    /// Marks a control's CLSID key, which regasm writes, as an ActiveX control.
    /// </summary>
    public static class ActiveXHelper
    {
        public static void RegasmRegisterControl(Type t)
        {
            using (RegistryKey k = Registry.ClassesRoot.CreateSubKey(ClsidKey(t)))
            {
                k.CreateSubKey("Control").Close();
                // OLEMISC flags: recompose on resize, activate when visible, inside-out, set client
                // site first.
                using (RegistryKey misc = k.CreateSubKey("MiscStatus"))
                    misc.SetValue("", "131457");
                // The library's id, read from the assembly's Guid attribute, since Mono does not
                // implement Marshal.GetTypeLibGuidForAssembly.
                GuidAttribute libid = (GuidAttribute)Attribute.GetCustomAttribute(t.Assembly, typeof(GuidAttribute));
                using (RegistryKey typelib = k.CreateSubKey("TypeLib"))
                    typelib.SetValue("", new Guid(libid.Value).ToString("B"));
                Version v = t.Assembly.GetName().Version;
                using (RegistryKey version = k.CreateSubKey("Version"))
                    version.SetValue("", v.Major + "." + v.Minor);
            }
        }

        public static void RegasmUnregisterControl(Type t)
        {
            using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(ClsidKey(t), true))
            {
                if (k == null) return;
                foreach (string name in new[] { "Control", "MiscStatus", "TypeLib", "Version" })
                    k.DeleteSubKey(name, false);
            }
        }

        private static string ClsidKey(Type t)
        {
            return @"CLSID\" + t.GUID.ToString("B");
        }
    }
}
