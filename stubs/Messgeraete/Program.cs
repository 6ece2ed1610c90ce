// Stand-in for the measuring devices that answer the app over the network, on 127.0.0.1:
// - Testo 300: announces itself by UDP to port 53955 (JSON: DeviceName, FirmwareVersion, HttpServerIPv4, HttpServerIPv6,
//   HttpServerPort, SerialNumber) and gives its measured values at GET http://127.0.0.1:PORT/data;
// - the EuroSoft app: takes the measuring order (SingleStart, POST) and gives the measured values (GET) at
//   http://127.0.0.1:PORT/ (the address the device's constants name: IP=http://127.0.0.1:PORT/).
// The measured values are the file given, in the device's format: Testo's JSON channels ({"channels": [{"type": {"name":
// "O2"}, "values": [{"value": 4.1}], "unit": {"name": "%"}}, ...]}), EuroSoft's ZIV XML (Measurement with TransmissionState,
// O2, CO2, T_Flue, ...).
// Usage: Messgeraete testo300|eurosoft PORT VALUES.xml   (runs until stopped)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Messgeraete
{
    public static class Program
    {
        const int TestoAnnouncePort = 53955;

        public static int Main(string[] args)
        {
            if (args.Length != 3 || (args[0] != "testo300" && args[0] != "eurosoft") || !int.TryParse(args[1], out int port))
            {
                Console.Error.WriteLine("usage: Messgeraete testo300|eurosoft PORT VALUES.xml");
                return 2;
            }
            string values = File.ReadAllText(args[2]);
            if (args[0] == "testo300")
                new Thread(() => Announce(port)) { IsBackground = true }.Start();
            Serve(args[0], port, values);
            return 0;
        }

        // the Testo 300 tells the devices of its network where its HTTP server is, once a second
        static void Announce(int port)
        {
            string json = "{\"DeviceName\":\"testo 300\",\"FirmwareVersion\":\"1.0\",\"HttpServerIPv4\":\"127.0.0.1\",\"HttpServerIPv6\":\"::1\","
                + "\"HttpServerPort\":\"" + port + "\",\"SerialNumber\":\"0300-0001\"}";
            byte[] bytes = Encoding.ASCII.GetBytes(json);
            using var udp = new UdpClient(AddressFamily.InterNetwork);
            while (true)
            {
                udp.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, TestoAnnouncePort));
                Thread.Sleep(1000);
            }
        }

        static void Serve(string device, int port, string values)
        {
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"{device} on http://127.0.0.1:{port}/");
            while (true)
            {
                var context = listener.GetContext();
                var request = context.Request;
                string answer;
                if (request.HttpMethod == "POST")
                {
                    using var reader = new StreamReader(request.InputStream, request.ContentEncoding);
                    Console.WriteLine("order: " + reader.ReadToEnd().Replace("\n", " "));
                    answer = "";
                }
                else if (device == "testo300" && request.Url.AbsolutePath != "/data")
                {
                    context.Response.StatusCode = 404;
                    answer = "";
                }
                else
                {
                    Console.WriteLine("values sent");
                    answer = values;
                }
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
