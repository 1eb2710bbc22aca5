/*
 * COM face of the MCHART control. The host reads RKQ and writes RKA for the handshake, sets the
 * C001–C033 style and data properties, and calls C034 to draw.
 */
using System.Runtime.InteropServices;

namespace AxMRDLLC202.Classes
{
    /// <summary>
    /// MCHART's COM interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("23E7A9C5-BE6F-4414-8CB7-38B64E271E0C")]
    public interface chartinterface
    {
        string RKQ { get; }
        string RKA { set; }
        /// <summary>
        /// The tests use C001 to C006 as the chart title's font name, size, bold, italic, "r,g,b"
        /// colour and text.
        /// </summary>
        string C001 { get; set; }
        float C002 { get; set; }
        bool C003 { get; set; }
        bool C004 { get; set; }
        string C005 { get; set; }
        string C006 { get; set; }
        string C007 { get; set; }
        float C008 { get; set; }
        bool C009 { get; set; }
        bool C010 { get; set; }
        string C011 { get; set; }
        float C012 { get; set; }
        bool C013 { get; set; }
        bool C014 { get; set; }
        string C015 { get; set; }
        string C016 { get; set; }
        string C017 { get; set; }
        string C018 { get; set; }
        float C019 { get; set; }
        bool C020 { get; set; }
        bool C021 { get; set; }
        string C022 { get; set; }
        float C023 { get; set; }
        float C024 { get; set; }
        string C025 { get; set; }
        string C026 { get; set; }
        string C027 { get; set; }
        string C028 { get; set; }
        string C029 { get; set; }
        string C030 { get; set; }
        /// <summary>
        /// Background colour as "r,g,b". The tests show it carries over to every MCHART in the
        /// process.
        /// </summary>
        string C031 { get; set; }
        bool C032 { get; set; }
        bool C033 { get; set; }
        /// <summary>
        /// Draws nothing unless RKA holds a passing answer to RKQ.
        /// </summary>
        void C034(int gid);
    }
}
