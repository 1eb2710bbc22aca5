/*
 * Wraps an asynchronous TCP client in a small COM-visible Windows Forms control. Connect closes
 * any earlier socket, resolves the host and starts a connect whose callback, OnConnect, begins the
 * receive loop. OnReceive decodes the buffer with Globalclass.ToData, raises DataReceived and
 * posts the next receive until the server closes. Send encodes text with Globalclass.ToByte and
 * writes it asynchronously only while Connected is true. The clientSocket field and the shared
 * byteData buffer tie these callbacks together, and failures are written to the log file only when
 * LogEnable is set.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using AxMRDLLC202.Classes;
namespace AxMRDLLC202
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("80BB557A-CC28-4C72-9E2F-9765E10BFE7B"), ProgId("AxMRDLLC202.MRTCPCLT"), ComVisible(true)]
    [ComSourceInterfaces(typeof(cteventinterface))]
    public partial class MRTCPCLT : UserControl, ctcpinterface
    {
        /// <summary>
        /// The current connection; null before Connect and after Disconnect, which Connected checks
        /// before asking the socket.
        /// </summary>
        private Socket clientSocket;
        private int pkt_size = 1024;
        /// <summary>
        /// Receive buffer shared by every BeginReceive; its length follows PacketSize and starts at
        /// 1024 bytes.
        /// </summary>
        private byte[] byteData = new byte[1024];
        private bool lLog = false;
        private String logfile="TCPCLTC202.txt";
        /// <summary>
        /// Raised from the socket's completion callback, so handlers run on a thread-pool thread
        /// rather than the control's UI thread.
        /// </summary>
        public event DDataReceived DataReceived;
        [ComVisible(false)]
        public delegate void DDataReceived(String data);

        public MRTCPCLT()
        {
            InitializeComponent();
        }

        public Boolean Connected
        {
            get { return (clientSocket != null && clientSocket.Connected); }
        }

        public String LogFileName
        {
            get{return logfile;}
            set {
                // A name without an extension gets ".txt", so "trace" is stored as "trace.txt"; a
                // name that already has an extension is kept as given.
                if (System.IO.Path.GetExtension(value).Length == 0)
                    value += ".txt";
                logfile = value;
            }
        }

        public int PacketSize
        {
            get { return pkt_size; }
            set
            {
                // Zero or negative sizes are ignored, leaving the old size and buffer in place.
                if (value > 0)
                    {
                        pkt_size = value;
                        byteData = new byte[pkt_size];
                    }
            }
        }

        public String IpAddress
        {
            get
            {
                // Resolves this machine's own name and returns its first address, not the address
                // the socket is using.
                IPHostEntry ip = Dns.Resolve(System.Environment.MachineName);
                return ip.AddressList[0].ToString();
            }
        }
		
		public bool LogEnable
        {
            get { return lLog; }
            set { lLog = value; }           
        }

        public Boolean Connect(string remothost, int port)
        {
            try
            {
                // Closing any earlier socket first keeps a single connection per control.
                Disconnect();
                clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPAddress ipAddress = Dns.Resolve(remothost).AddressList[0];
                IPEndPoint ipEnd = new IPEndPoint(ipAddress, port);
                clientSocket.BeginConnect(ipEnd,new AsyncCallback(OnConnect), clientSocket);
                // True only means the connect was started; failing to reach the host shows up
                // later in OnConnect, where it is only logged and Connected stays false.
                return true;
            }
            catch (Exception se)
            {
                if (lLog) Globalclass.WriteLog("On Connect : " + se.Message, LogFileName);
                return false;
            }
        }

        public void OnConnect(IAsyncResult ar)
        {
            
            try
            {
                // Uses the socket passed as state, the one this connect was started on.
                Socket client = (Socket)ar.AsyncState;
                client.EndConnect(ar);
                // Starts the receive loop that OnReceive keeps going.
                client.BeginReceive(byteData, 0, byteData.Length, SocketFlags.None, new AsyncCallback(OnReceive), client);
            }
            catch (Exception se)
            {
                if (lLog) Globalclass.WriteLog("On Connect : " + se.Message, LogFileName);
            }
        }

        public Boolean Disconnect()
        {
            try
            {
                if (clientSocket != null)
                {
                    clientSocket.Close();
                    // Clearing the field makes Connected false and lets a later Connect start from
                    // scratch.
                    clientSocket = null;
                }
                return true;
            }
            catch (Exception se)
            {
                if (lLog) Globalclass.WriteLog("Disconnect : " + se.Message, LogFileName);
                return false;
            }
        }

        public bool Send(String data)
        {
            try
            {
                // When not connected, nothing is sent and false is returned without logging.
                if (Connected)
                {
                    Byte[] sbyteData = Globalclass.ToByte(data);
                    clientSocket.BeginSend(sbyteData, 0, sbyteData.Length, SocketFlags.None, new AsyncCallback(OnSend), null);
                    // True means the send was queued; errors from completing it are only logged in
                    // OnSend.
                    return true;
                }
                else
                    return false;
            }
            catch (Exception se)
            {
                if (lLog) Globalclass.WriteLog("Client:" + se.Message, LogFileName);
                return false;
            }
        }

        private void OnSend(IAsyncResult ar)
        {
            try
            {
                clientSocket.EndSend(ar);
            }
            catch (Exception se)
            {
                if (lLog) Globalclass.WriteLog("Client On Send : " + se.Message, LogFileName);
            }
        }

        private void OnReceive(IAsyncResult ar)
        {
            try
            {
                // Ends the receive on the socket it was started on, taken from the async state, so
                // a receive left over from an earlier connection does not touch the current one.
                Socket client = (Socket)ar.AsyncState;
                int received = client.EndReceive(ar);
                // Zero bytes means the server closed the connection; the socket is closed, so
                // Connected turns false, and returning without calling BeginReceive again ends the
                // receive loop.
                if (received == 0)
                {
                    client.Close();
                    return;
                }
                String sData = Globalclass.ToData(byteData);
                // Handlers are called only when at least one is attached, and the next receive is
                // posted after they return.
                if (DataReceived != null)
                    DataReceived(sData);
                client.BeginReceive(byteData, 0, byteData.Length, SocketFlags.None, new AsyncCallback(OnReceive), client);
            }
            catch (Exception se)
            {
                if (lLog) Globalclass.WriteLog("Client On Receive : " + se.Message, LogFileName);
            }
        }

        [ComRegisterFunction, EditorBrowsable(EditorBrowsableState.Never)]
        public static void Register(Type t)
        {
            try
            {
                ActiveXHelper.RegasmRegisterControl(t);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Rethrowing after printing the message makes the registration tool report the
                // failure.
                throw;
            }
        }

        [ComUnregisterFunction, EditorBrowsable(EditorBrowsableState.Never)]
        public static void Unregister(Type t)
        {
            try
            {
                ActiveXHelper.RegasmUnregisterControl(t);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
        }
    }
}
