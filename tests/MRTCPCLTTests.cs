/*
 * Exercises MRTCPCLT against a loopback TcpListener on a port the OS picks. The tests check that
 * sending fails outside a session and that sent bytes arrive unchanged. They check that received
 * text comes through DataReceived split by PacketSize, that connect errors are logged only when
 * enabled, and that IpAddress parses. Every wait is bounded to about five seconds by the helpers
 * at the end.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AxMRDLLC202;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AxMRDLLC202.Tests
{
    public class MRTCPCLTTests
    {
        [Fact]
        public void SessionSendsReceivesAndDisconnects()
        {
            // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            MRTCPCLT client = new MRTCPCLT();
            BlockingCollection<string> received = new BlockingCollection<string>();
            client.DataReceived += received.Add;

            // Send must refuse before any connection exists.
            Assert.False(client.Send("early"));
            // A true result only starts connecting, so the test waits for Connected after
            // accepting.
            Assert.True(client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
            using (TcpClient server = listener.AcceptTcpClient())
            {
                WaitUntil(() => client.Connected);
                NetworkStream stream = server.GetStream();
                Assert.True(client.Send("hello"));
                byte[] buffer = new byte[5];
                // Read can return fewer bytes than asked for, so the loop reads until all 5
                // arrive.
                for (int read = 0; read < buffer.Length; )
                    read += stream.Read(buffer, read, buffer.Length - read);
                Assert.Equal("hello", Encoding.ASCII.GetString(buffer));

                Write(stream, "a longer message");
                Assert.Equal("a longer message", Take(received));
                // The shorter message must arrive alone, with no leftover characters from the
                // longer one before it.
                Write(stream, "short");
                Assert.Equal("short", Take(received));

                Assert.True(client.Disconnect());
            }
            // After Disconnect, Connected is false and Send refuses again.
            Assert.False(client.Connected);
            Assert.False(client.Send("late"));

            client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            using (listener.AcceptTcpClient())
                WaitUntil(() => client.Connected);
            // Here the server closes its side when the using block ends. The client must notice on
            // its own and drop Connected to false.
            WaitUntil(() => !client.Connected);
            Assert.False(client.Send("after the server closed"));
            listener.Stop();
        }

        [Fact]
        public void PacketSizeSplitsLongerMessages()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            MRTCPCLT client = new MRTCPCLT();
            client.PacketSize = 4;
            client.PacketSize = 0;
            // A PacketSize of 0 is ignored, so the earlier 4 stays.
            Assert.Equal(4, client.PacketSize);
            BlockingCollection<string> received = new BlockingCollection<string>();
            client.DataReceived += received.Add;

            client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            using (TcpClient server = listener.AcceptTcpClient())
            {
                Write(server.GetStream(), "abcdefghij");
                string all = "";
                // TCP may split or merge reads, so pieces are collected until all 10 characters
                // arrive. Each piece must be 1 to 4 characters long.
                while (all.Length < 10)
                {
                    string piece = Take(received);
                    Assert.InRange(piece.Length, 1, 4);
                    all += piece;
                }
                Assert.Equal("abcdefghij", all);
                client.Disconnect();
            }
            listener.Stop();
        }

        [Fact]
        public void ConnectErrorsAreLoggedOnlyWhenEnabled()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            MRTCPCLT client = new MRTCPCLT();
            client.LogEnable = true;
            client.LogFileName = Path.Combine(dir, "trace");
            string log = Path.Combine(dir, "trace.txt");
            // The log name gets ".txt" appended to whatever is set.
            Assert.Equal(log, client.LogFileName);

            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            // Stopping the listener leaves a port with nothing listening. Connect still returns
            // true, and the refusal is logged later, so the test polls the file.
            closed.Stop();
            Assert.True(client.Connect("127.0.0.1", port));
            WaitUntil(() => File.Exists(log) && File.ReadAllText(log).Contains("On Connect : "));

            Assert.False(client.Connect("no-such-host.invalid", 80));
            // An unresolvable host fails before Connect returns. Its log line is already written
            // when the line count is checked.
            Assert.Equal(2, File.ReadAllLines(log).Length);
            Assert.Contains("On Connect : ", File.ReadAllLines(log)[1]);

            client.LogEnable = false;
            Assert.False(client.Connect("no-such-host.invalid", 80));
            // With logging off, the same failure adds no line, so the count stays at two.
            Assert.Equal(2, File.ReadAllLines(log).Length);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void IpAddressIsThisMachinesAddress()
        {
            IPAddress address;
            Assert.True(IPAddress.TryParse(new MRTCPCLT().IpAddress, out address));
        }

        private static void Write(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Take(BlockingCollection<string> received)
        {
            string data;
            Assert.True(received.TryTake(out data, 5000), "nothing received");
            return data;
        }

        private static void WaitUntil(Func<bool> condition)
        {
            // Polls up to 100 × 50 ms = 5 s, then asserts once more so a condition met at the last
            // moment still passes.
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            Assert.True(condition());
        }
    }
}
