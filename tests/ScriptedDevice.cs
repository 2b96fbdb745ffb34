using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// A device on 127.0.0.1:9620 that answers each line with the reply scripted for it,
    /// and stays silent on lines with no reply (a device that stopped answering).
    /// A reply is sent in parts split at '|'; a null reply closes the connection.
    /// </summary>
    internal class ScriptedDevice
    {
        /// <summary>
        /// The port is fixed, so only one device can listen at a time. This depends on test
        /// parallelization being off.
        /// </summary>
        private TcpListener listener = new TcpListener(IPAddress.Loopback, 9620);

        public ScriptedDevice(Dictionary<string, string> replies)
        {
            listener.Start();
            Thread thread = new Thread(() =>
            {
                try
                {
                    // Only one connection is accepted. After that client disconnects, the device
                    // takes no more.
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        StreamReader reader = new StreamReader(client.GetStream());
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            string reply;
                            // Trimmed so lines ending in "\r\n" still match the keys.
                            if (replies.TryGetValue(line.Trim(), out reply))
                            {
                                if (reply == null)
                                    break;
                                // With "A|B", the device sends "A", waits 100 ms, then sends
                                // "B\n". The pause lets the reader see the reply arrive in pieces.
                                foreach (string part in (reply + "\n").Split('|'))
                                {
                                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(part);
                                    client.GetStream().Write(bytes, 0, bytes.Length);
                                    Thread.Sleep(part.EndsWith("\n") ? 0 : 100);
                                }
                            }
                        }
                    }
                }
                catch (SocketException) { }
                catch (IOException) { }
            });
            // A background thread, so one still blocked in AcceptTcpClient does not keep the test
            // process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            // This unblocks a pending accept. It does not close a connection already accepted.
            listener.Stop();
        }
    }
}
