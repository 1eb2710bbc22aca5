/*
 * Dispatch-only event interface that MRTCPCLT names as its COM event source. DataReceived, DispId
 * 1, passes received text.
 */
using System;
using System.Runtime.InteropServices;

namespace AxMRDLLC202.Classes
{
    /// <summary>
    /// MRTCPCLT's COM event source.
    /// </summary>
    [ComVisible(true)]
    [Guid("C6D0675D-A1C7-4EB2-9AD2-3E1D526EF07D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface cteventinterface
    {
        [DispId(1)]
        void DataReceived(String data);
    }
}
