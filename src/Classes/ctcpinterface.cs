/*
 * COM face of MRTCPCLT. Connect, Send and Disconnect report success as booleans, and Connected can
 * turn true only after Connect returns.
 */
using System;
using System.Runtime.InteropServices;

namespace AxMRDLLC202.Classes
{
    /// <summary>
    /// MRTCPCLT's COM interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("A0A7ED4A-96CB-49B9-9084-4436C2F3D21D")]
    public interface ctcpinterface
    {
        Boolean Connected { get; }
        String LogFileName { get; set; }
        int PacketSize { get; set; }
        String IpAddress { get; }
        bool LogEnable { get; set; }
        Boolean Connect(string remothost, int port);
        Boolean Disconnect();
        bool Send(String data);
    }
}
