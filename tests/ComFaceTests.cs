/*
 * Uses reflection to check that the COM interfaces declare every member a host uses, that the
 * controls implement them, and that the event interface is dispatch-only with a single string
 * argument. It also checks that each control's static Register method adds the four subkeys under
 * its CLSID key, and that Unregister removes them.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using AxMRDLLC202;
using AxMRDLLC202.Classes;
using Microsoft.Win32;
using Xunit;

namespace AxMRDLLC202.Tests
{
    public class ComFaceTests
    {
        [Fact]
        public void TcpInterfacesCarryTheHostsMembers()
        {
            foreach (string name in new[] { "Connected", "LogFileName", "PacketSize", "IpAddress", "LogEnable", "Connect", "Disconnect", "Send" })
                Assert.NotEmpty(typeof(ctcpinterface).GetMember(name));
            Assert.True(typeof(ctcpinterface).IsAssignableFrom(typeof(MRTCPCLT)));

            ComSourceInterfacesAttribute source = (ComSourceInterfacesAttribute)Attribute.GetCustomAttribute(typeof(MRTCPCLT), typeof(ComSourceInterfacesAttribute));
            // TrimEnd lets the check pass whether the attribute was built from a type or from a
            // null-separated name list.
            Assert.Equal(typeof(cteventinterface).FullName, source.Value.TrimEnd('\0'));
            InterfaceTypeAttribute kind = (InterfaceTypeAttribute)Attribute.GetCustomAttribute(typeof(cteventinterface), typeof(InterfaceTypeAttribute));
            Assert.Equal(ComInterfaceType.InterfaceIsIDispatch, kind.Value);
            Assert.Equal(new[] { typeof(string) }, typeof(cteventinterface).GetMethod("DataReceived").GetParameters().Select(p => p.ParameterType));
        }

        [Fact]
        public void ChartInterfaceCarriesTheHostsMembers()
        {
            // Builds the 36 names "RKQ", "RKA" and "C001" through "C034". GetMember also finds the
            // method C034.
            foreach (string name in new[] { "RKQ", "RKA" }.Concat(Enumerable.Range(1, 34).Select(i => "C" + i.ToString("000"))))
                Assert.NotEmpty(typeof(chartinterface).GetMember(name));
            Assert.True(typeof(chartinterface).IsAssignableFrom(typeof(MCHART)));
        }

        [Theory]
        [InlineData(typeof(MCHART))]
        [InlineData(typeof(MRTCPCLT))]
        public void RegisterMarksTheControlAndUnregisterUnmarksIt(Type control)
        {
            string clsid = @"CLSID\" + control.GUID.ToString("B");
            // Register and Unregister are static methods that take the control's type, and are
            // invoked the way a registration tool would call them.
            control.GetMethod("Register").Invoke(null, new object[] { control });
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(clsid))
            {
                // Mono's registry keeps key names in lower case.
                Assert.Equal(new[] { "Control", "MiscStatus", "TypeLib", "Version" }, key.GetSubKeyNames().OrderBy(n => n), StringComparer.OrdinalIgnoreCase);
                // The TypeLib default value must be this GUID in braced form. ActiveXHelper
                // derives that value from the assembly's Guid attribute.
                Assert.Equal("{7712F1B7-2906-4EEF-B1A5-F4914659586A}", (string)key.OpenSubKey("TypeLib").GetValue(""), ignoreCase: true);
            }

            control.GetMethod("Unregister").Invoke(null, new object[] { control });
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(clsid))
                Assert.Empty(key.GetSubKeyNames());
        }
    }
}
