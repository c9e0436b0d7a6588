using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Valraria.Tests
{
    /// <summary>A mail server on 127.0.0.1 that keeps what it is sent.</summary>
    sealed class FakeSmtp : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<string> Messages = new List<string>();
        public readonly int Port;

        public FakeSmtp()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            System.Threading.Tasks.Task.Run(() => Serve());
        }

        void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream);
                    StreamWriter writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" };
                    writer.WriteLine("220 fake");
                    StringBuilder data = null;
                    for (string line; (line = reader.ReadLine()) != null;)
                    {
                        if (data != null && line != ".")
                            data.AppendLine(line);
                        else if (data != null)
                        {
                            lock (Messages) Messages.Add(data.ToString());
                            data = null;
                            writer.WriteLine("250 ok");
                        }
                        else if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                        {
                            data = new StringBuilder();
                            writer.WriteLine("354 go on");
                        }
                        else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                        {
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else
                            writer.WriteLine("250 ok");
                    }
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
