// Stand-in for the Mentalis.org security library (Org.Mentalis.Security.Ssl), which can't be had.
// A TCP client whose stream can be switched to TLS; the TLS work is done by .NET's SslStream.
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;

namespace Org.Mentalis.Security.Ssl
{
    /// <summary>The security protocols a stream can be switched to.</summary>
    public enum SecureProtocol
    {
        Tls1
    }

    /// <summary>The options used when a stream is switched to a secure protocol.</summary>
    public class SecurityOptions
    {
        private SecureProtocol protocol;

        /// <summary>Creates the options for a protocol.</summary>
        public SecurityOptions(SecureProtocol protocol)
        {
            this.protocol = protocol;
        }

        /// <summary>Gets the protocol to use.</summary>
        public SecureProtocol Protocol
        {
            get { return protocol; }
        }
    }

    /// <summary>A TCP connection whose stream can later be made secure.</summary>
    public class SecureTcpClient
    {
        private TcpClient client;
        private string host;
        private SecureNetworkStream stream;

        /// <summary>Creates a client that is not connected.</summary>
        public SecureTcpClient()
        {
            client = new TcpClient();
        }

        /// <summary>Connects to a host and port.</summary>
        public SecureTcpClient(string host, int port)
        {
            this.host = host;
            client = new TcpClient(host, port);
        }

        /// <summary>Gets or sets whether small packets are sent at once.</summary>
        public bool NoDelay
        {
            get { return client.NoDelay; }
            set { client.NoDelay = value; }
        }

        /// <summary>Gets or sets the size of the send buffer.</summary>
        public int SendBufferSize
        {
            get { return client.SendBufferSize; }
            set { client.SendBufferSize = value; }
        }

        /// <summary>Gets or sets the size of the receive buffer.</summary>
        public int ReceiveBufferSize
        {
            get { return client.ReceiveBufferSize; }
            set { client.ReceiveBufferSize = value; }
        }

        /// <summary>Gets the connection's stream (always the same one).</summary>
        public SecureNetworkStream GetStream()
        {
            if (stream == null)
                stream = new SecureNetworkStream(client.GetStream(), host);
            return stream;
        }

        /// <summary>Closes the connection.</summary>
        public void Close()
        {
            client.Close();
        }
    }

    /// <summary>A network stream that can be switched to TLS while it is open.</summary>
    public class SecureNetworkStream : Stream
    {
        private Stream inner;
        private string host;

        /// <summary>Wraps a plain network stream to the given host.</summary>
        public SecureNetworkStream(Stream inner, string host)
        {
            this.inner = inner;
            this.host = host;
        }

        /// <summary>Switches the stream to the secure protocol of the options (TLS client handshake).</summary>
        public void ChangeSecurityProtocol(SecurityOptions options)
        {
            SslStream ssl = new SslStream(inner);
            ssl.AuthenticateAsClient(host, null, SslProtocols.Tls, false);
            inner = ssl;
        }

        public override bool CanRead { get { return inner.CanRead; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return inner.CanWrite; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override void Flush() { inner.Flush(); }
        public override int Read(byte[] buffer, int offset, int count) { return inner.Read(buffer, offset, count); }
        public override void Write(byte[] buffer, int offset, int count) { inner.Write(buffer, offset, count); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }

        public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            return inner.BeginRead(buffer, offset, count, callback, state);
        }

        public override int EndRead(IAsyncResult asyncResult)
        {
            return inner.EndRead(asyncResult);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
