/*
 * Runs one of two demos chosen by the command line. With "chart" it opens a 640×480 window holding
 * a docked MCHART and draws the named chart kind. With "tcp" it connects an MRTCPCLT, sends the
 * text, prints what comes back, and waits at most five seconds for a first reply. Wrong arguments
 * print usage and exit with code 2. A failed connection exits with code 1.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace AxMRDLLC202.Example
{
    /// <summary>
    /// A host for both controls: shows one chart in a window, or runs one TCP session.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // The argument count must match exactly, so extra arguments fall through to Usage.
            if (args.Length == 5 && args[0] == "chart")
                return Chart(args[1], args[2], args[3], args[4]);
            if (args.Length == 4 && args[0] == "tcp")
                return Tcp(args[1], int.Parse(args[2]), args[3]);
            return Usage();
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: chart <Bar|MultiBar|Pie|MultiPie|Line|MultiLine> <legend> <labels> <values>");
            Console.Error.WriteLine("       tcp <host> <port> <text>");
            return 2;
        }

        static int Chart(string kind, string legend, string labels, string values)
        {
            Form form = new Form();
            form.Text = "MCHART " + kind;
            form.ClientSize = new System.Drawing.Size(640, 480);
            MCHART chart = new MCHART();
            chart.Dock = DockStyle.Fill;
            form.Controls.Add(chart);

            // C034 draws only after the host answers RKQ through RKA, which this example does not
            // do, so it calls the public Create...Graph methods.
            Action<string, string, string> draw;
            switch (kind)
            {
                case "Bar": draw = chart.CreateBarGraph; break;
                case "MultiBar": draw = chart.CreateMultiBarGraph; break;
                case "Pie": draw = chart.CreatePieGraph; break;
                case "MultiPie": draw = chart.CreateMultiPieGraph; break;
                case "Line": draw = chart.CreateLineGraph; break;
                case "MultiLine": draw = chart.CreateMultiLineGraph; break;
                default: return Usage();
            }
            // The delegate picked by the switch runs on the form's first Shown event.
            // Application.Run then blocks until the window closes, and only then does Main return
            // 0.
            form.Shown += delegate { draw(legend, labels, values); };
            Application.Run(form);
            return 0;
        }

        static int Tcp(string host, int port, string text)
        {
            MRTCPCLT client = new MRTCPCLT();
            ManualResetEvent replied = new ManualResetEvent(false);
            // Every reply is printed. Only the first one matters for releasing the wait below.
            client.DataReceived += delegate (string data)
            {
                Console.WriteLine(data);
                replied.Set();
            };
            // A true result from Connect only starts the attempt. Connected is polled for up to 50
            // × 100 ms = 5 s.
            if (client.Connect(host, port))
                for (int i = 0; i < 50 && !client.Connected; i++)
                    Thread.Sleep(100);
            // A false result from Connect skips the polling, and Connected stays false, so both
            // failure paths end here.
            if (!client.Connected)
            {
                Console.Error.WriteLine("Could not connect to " + host + ":" + port);
                return 1;
            }
            client.Send(text);
            // The wait's result is ignored, so the exit code is 0 whether or not a reply arrived.
            replied.WaitOne(5000);
            client.Disconnect();
            return 0;
        }
    }
}
