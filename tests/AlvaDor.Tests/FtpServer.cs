/*
 * Runs pyftpdlib through /usr/bin/python3 on the loopback address at a free port, with write
 * access (-w). The constructor blocks until the server accepts a TCP connection. Dispose kills the
 * process and waits for it to exit.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace AlvaDor.Tests
{
    // Debian's pyftpdlib on 127.0.0.1 on a free port, serving root with the user kehrer / geheim.
    internal sealed class FtpServer : IDisposable
    {
        private readonly Process server;

        public FtpServer(string root)
        {
            // Port 0 makes the system pick a free port; it is read back and the listener is
            // released so the server can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                $"-m pyftpdlib -i 127.0.0.1 -p {Port} -w -d {root} -u kehrer -P geheim") { RedirectStandardError = true, RedirectStandardOutput = true });
            // Both output streams are redirected and read asynchronously so the child never stalls
            // on a full pipe.
            server.BeginErrorReadLine();
            server.BeginOutputReadLine();
            // Retries every 100 ms. The filter lets the SocketException through once i reaches
            // 100, so the constructor throws after about ten seconds.
            for (var i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port)) break;
                }
                catch (SocketException) when (i < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public int Port { get; }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }
    }
}
