using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using Bdev.Net.Dns;
using System.Net;
using CAV3Finder;
using System.Collections;
using Org.Mentalis.Security.Ssl;

namespace RVCLISharp
{
	/// <summary>
	/// Class to allow RVCLI functionality in any devices (only the ACA-E5
	/// for now).
	/// </summary>
    public class RVCLI : UserControl
	{
		/// <summary>These two static members set the port number when doing IP connections and the buffer's maximum size.</summary>
		protected static int myPortNum = 9620, bufferSize = 250;

		/// <summary>Certain methods will check for this message.</summary>
		protected const string TIMEOUT_ERROR = "request timeout";

		/// <summary>Holds the data received from the COM port before a newline.</summary>
		protected string theMessage;

		/// <summary>Default serial port object to connect to ACAE5, this can be reassigned given a new serial port.</summary>
		protected SerialPort mySerialPort;

		/// <summary>Default TCP connection to connect to ACAE5, this can be reassigned given a new TCP connection.</summary>
		protected SecureTcpClient myclient;

		/// <summary>Defines the network stream of the TCP pointer.</summary>
		private SecureNetworkStream networkStream;

		/// <summary>Stream for reading data back from the TCP connection.</summary>
		private StreamReader streamReader;

		/// <summary>Stream for writing data out to the TCP connection.</summary>
		private StreamWriter streamWriter;

		/// <summary>Contains the last record in the serial port's output.</summary>
		protected string last_result;

		/// <summary>
		/// Used for TCP connections, this buffer contains the data output from a TCP connection.
		/// </summary>
		protected byte[] ipBuffer = new byte[RVCLI.bufferSize];

		/// <summary>Holds the start of a TCP response whose newline has not been received yet.</summary>
		private string ipPartial = "";

		/// <summary>Contains the last RVCLI command sent by the system.</summary>
		protected string LastMessage;

		/// <summary>Tracks the kind of connection being used.</summary>
		protected ConnectionType myType;

		/// <summary>Contains a pointer to the ACAE5Interface, so commands can be issued from and to the device.</summary>
		protected ACAE5Interface myParent;

		/// <summary>Controls what network address to connect to.</summary>
		protected string myAddress = "localhost";

        /// <summary>Defines whether SSL is used for connection or not.</summary>
        protected bool useSSL = false;

		/// <summary>Has an error message been shown that must be accepted before connections can resume?</summary>
		protected bool showingError = false;

		/// <summary>Should we not show error messages until we established a connection at least once?</summary>
		protected bool isConnecting = false;

        /// <summary>Set this to true when we're closing the program and are expecting the connection to be given the error message.</summary>
        protected bool expectingClose = false;

        /// <summary>This points to the method that receives data back from the device.</summary>
		protected SerialDataReceivedEventHandler serialDataHandler;

		/// <summary>Points to the timer that determines how long to wait for a response before we get an error.</summary>
		protected Timer rvcliTimeout = new Timer();

		/// <summary>
		/// Controls the COM port name.  For normal connections, it can be one of the default ports the device
		/// can be found on when connecting, or could be chosen by the user.
		/// </summary>
		protected string com_port_name = "COM10";

		/// <summary>Security options used when the connection is switched to SSL.</summary>
		protected SecurityOptions mySecurityOptions = new SecurityOptions(SecureProtocol.Tls1);

		/// <summary>The number of milliseconds to wait for a response before the connection is considered lost.</summary>
		protected int tcp_timeout = 7000;

		/// <summary>The number of bytes to read for each response, or a negative value to read up to a newline.</summary>
		protected int read_buffer_size = -1;

		/// <summary>The name of the product this connection talks to.</summary>
		protected string myProductName = "";

		/// <summary>
		/// Creates an RVCLI object for a specific class of controllers.
		/// </summary>
		/// <param name="product_name">The name.</param>
		public RVCLI(string product_name)
		{
			myclient = new SecureTcpClient();
			// Turns off Nagle batching so each short command line is sent at once.
			myclient.NoDelay = true;
			myclient.SendBufferSize = 128;
			myclient.ReceiveBufferSize = 128;
			// This is a Windows Forms timer, so its Tick and the ConnectionLost it triggers run on
			// the UI thread.
			rvcliTimeout.Interval = tcp_timeout;
			rvcliTimeout.Tick += new EventHandler(ConnectionTimeout);

            myProductName = product_name;
		}

        /// <summary>
		/// Creates an RVCLI object bound to an interface.  Use OpenSerialConnection or OpenIPConnection to connect, and the CommPort
		/// property to obtain the SerialPort object and control its settings.
		/// </summary>
		/// <param name="parent">The interface that receives responses from the device.</param>
		/// <param name="product_name">The name of the product to connect to.</param>
		public RVCLI(ACAE5Interface parent, string product_name)
		{
			// No client or Tick handler is set up here; the open methods create the client and a
			// timer wired to ConnectionTimeout.
			myParent = parent;

			myProductName = product_name;
		}

        public ACAE5Interface Interface
        {
            get { return myParent; }
            set { myParent = value; }
        }

		/// <summary>
		/// Gets or sets whether the system is currently trying to report a connection loss error.
		/// Avoid modifying connections while this is true.
		/// </summary>
		public bool ShowingError
		{
			get { return showingError; }
			set { showingError = value; }
		}

        /// <summary>
        /// Gets or sets whether the connection has or is being closed, and should not try to
        /// shut down as it will be expecting an error message from the connection we are closing.
        /// </summary>
        public bool ExpectingClose
        {
            get { return expectingClose; }
            set { expectingClose = value; }
        }

		/// <summary>Gets or sets the number of bytes to expect to encompass all TCP responses.</summary>
		public int ReadBufferSize
		{
			get { return read_buffer_size; }
			set { read_buffer_size = value; }
		}

		/// <summary>Gets or sets the length of time to wait without a response before we display a connection failed message.</summary>
		public int TcpTimeout
		{
			get { return tcp_timeout; }
			set
			{
				tcp_timeout = value;
				// Only the current timer is changed; the open methods build new timers from
				// tcp_timeout, so the value carries over.
				rvcliTimeout.Interval = tcp_timeout;
			}
		}

		/// <summary>
		/// Searches for the Support Tunnel to allow RVCLI operations between this instance and the device using a sessionID.
		/// </summary>
		/// <param name="sessionID">The session ID, a string of 1-254 characters.</param>
		/// <returns>True if the tunnel was found, false otherwise.</returns>
		public bool ConnectByDNS(string sessionID)
		{
			ArrayList dnsServers = new ArrayList();
			System.Net.NetworkInformation.NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

			// Check if there are no adapters (this shouldn't happen on sane configurations, but is still worth checking for.)
			if ( adapters.Length == 0 ) {
				MessageBox.Show("No network cards were detected on this PC. Check hardware configuration and try again.");
				return false;
			}

            // Get all DNS servers on the network.
            foreach ( System.Net.NetworkInformation.NetworkInterface ni in adapters )
            {
                if ( ni.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up )
                {
                    System.Net.NetworkInformation.IPInterfaceProperties properties = ni.GetIPProperties();

                    foreach ( IPAddress ip in properties.DnsAddresses )
                    {
                        dnsServers.Add(ip);
                    }
                }
            }

			IPAddress[] servers = (IPAddress[])dnsServers.ToArray(typeof(IPAddress));

			// Check if there are no DNS servers
			if ( servers.Length == 0 ) {
				MessageBox.Show("No DNS servers were found in the list given by your network device. Check connection and try again.");
				return false;
			}

			// Try locating the support tunnel
			NSRecord[] records = NSLookup("tunnels.aca-e5.example", servers[0]);

			// Check if the name server record exists
			if ( records.Length == 0 ) {
				MessageBox.Show("Support Tunnel not found!");
				return false;
			}

			// Get an IP address of the DNS server pointed to by the first NS record
			ANameRecord[] anamerecords = ANameLookup(records[0].DomainName, servers[0]);

			// If the tunnel's DNS server has an address, ask it directly...
			if ( anamerecords.Length > 0 ) {
				// Find the corresponding SRV record.
				SRVRecord[] srvrecords = SRVLookup(sessionID + "._rvcli._tcp.tunnels.aca-e5.example", anamerecords[0].IPAddress);

				// Check if the support tunnel record is there.
				if ( srvrecords.Length == 0 ) {
					MessageBox.Show("Support Tunnel not found!");
					return false;
				}

				// Assign this connection's information.
				myAddress = srvrecords[0].DomainName;
				// myPortNum is static, so this port applies to later IP connections of every RVCLI
				// instance.
				myPortNum = (ushort)srvrecords[0].Port;
			}
			else { // Otherwise ask the local DNS server.
				SRVRecord[] srvrecords = SRVLookup(sessionID + "._rvcli._tcp.tunnels.aca-e5.example", servers[0]);

				// Check if there are no records for the support tunnel.
				if ( srvrecords.Length == 0 ) {
					MessageBox.Show("Support Tunnel not found!");
					return false;
				}

				// Assign this connection's information.
				myAddress = srvrecords[0].DomainName;
				myPortNum = (ushort)srvrecords[0].Port;
			}

			// Connect to the support tunnel
			OpenIPConnection(false);

			// OpenIPConnection reports its own failures, so the result is read back from
			// Connected.
			return Connected;
		}

		/// <summary>
		/// Wraps some DNS lookup logic.
		/// </summary>
		/// <param name="domain">The domain to look up.</param>
		/// <param name="dnsServer">The DNS server to query.</param>
		/// <returns>The NS records found for the domain.</returns>
		public static NSRecord[] NSLookup(string domain, IPAddress dnsServer)
		{
			// Some upfront error checking...
			if ( domain == null ) throw new ArgumentNullException("domain");
			if ( dnsServer == null ) throw new ArgumentNullException("dnsServer");

			// Create the request that will be sent to the DNS Server
			Request dnsRequest = new Request();
			dnsRequest.AddQuestion(new Question(domain, DnsType.NS, DnsClass.IN));

			// Get a response from DNS Server
			Response dnsResponse;
			try {
				// Any resolver failure yields an empty array, which the caller reports as not
				// found.
				dnsResponse = Resolver.Lookup(dnsRequest, dnsServer);
			}
			catch (Exception) {
				return new NSRecord[0];
			}

			// A null response is returned as null, not as an empty array.
			if ( dnsResponse == null ) return null;

			// Loop through and find records matching the request...
			ArrayList returnedResponses = new ArrayList();

			foreach ( Answer ansRR in dnsResponse.Answers ) {
				if ( ansRR.Type != DnsType.NS ) continue;

				returnedResponses.Add(ansRR.Record);
			}

			NSRecord[] records = new NSRecord[returnedResponses.Count];
			returnedResponses.CopyTo(records);

			return records;
		}

		/// <summary>
		/// Another DNS query method.
		/// </summary>
		/// <param name="domain">The domain to look up.</param>
		/// <param name="dnsServer">The DNS server to query.</param>
		/// <returns>The A records found for the domain.</returns>
		public static ANameRecord[] ANameLookup(string domain, IPAddress dnsServer)
		{
			if ( domain == null ) throw new ArgumentNullException("domain");
			if ( dnsServer == null ) throw new ArgumentNullException("dnsServer");

			Request dnsRequest = new Request();
			dnsRequest.AddQuestion(new Question(domain, DnsType.A, DnsClass.IN));
			Response dnsResponse;
			try {
				dnsResponse = Resolver.Lookup(dnsRequest, dnsServer);
			}
			catch (Exception) {
				return new ANameRecord[0];
			}

			if ( dnsResponse == null ) return null;

			ArrayList returnedResponses = new ArrayList();

			foreach ( Answer ansRR in dnsResponse.Answers ) {
				if ( ansRR.Type != DnsType.A ) continue;

				returnedResponses.Add(ansRR.Record);
			}

			ANameRecord[] records = new ANameRecord[returnedResponses.Count];
			returnedResponses.CopyTo(records);

			return records;
		}

		/// <summary>
		/// Wraps the SRV lookup like the lookups above.
		/// </summary>
		/// <param name="domain">The domain to look up.</param>
		/// <param name="dnsServer">The DNS server to query.</param>
		/// <returns>The SRV records found for the domain, none if the server can't be asked.</returns>
		private static SRVRecord[] SRVLookup(string domain, IPAddress dnsServer)
		{
			try {
				// Failures give an empty array, like the other lookups, so the caller shows "not
				// found".
				return Resolver.SRVLookup(domain, dnsServer);
			}
			catch (Exception) {
				return new SRVRecord[0];
			}
		}

		/// <summary>Defines whether SSL is used for the next connection.</summary>
		public bool UsesSSL
		{
			get { return useSSL; }
			set { useSSL = value; }
		}

		/// <summary>Gets or sets the last message received from the device.</summary>
		public string LastResult
		{
			get { return last_result; }
			set { last_result = value; }
		}

		/// <summary>Internal method to handle a ConnectionLost event when it occurs due to a timeout.</summary>
		protected void ConnectionTimeout(object sender, EventArgs e)
		{
			ConnectionLost();
		}

		/// <summary>Internal method to handle a ConnectionLost event appropriately.</summary>
		protected void ConnectionLost()
		{
			// Runs at most once per connection: IsConnected is cleared below, and showingError
			// blocks re-entry while the message is up. myParent must be set.
			if ( !showingError && myParent.IsConnected ) {
				// Code checking LastResult sees TIMEOUT_ERROR after any loss, not only after a
				// timeout.
				LastResult = TIMEOUT_ERROR;
				rvcliTimeout.Stop();

				// While the modal box is up, writes and incoming data are ignored because
				// showingError is true.
				showingError = true;

                if ( !expectingClose )
    				MessageBox.Show("Connection lost.");

				showingError = false;

				myParent.IsOnline = false;
				myParent.IsConnected = false;

                myParent.ConnectionLost();
			}
		}

		/// <summary>Shows what type of connection is being used with the device.</summary>
		public ConnectionType Type
		{
			get { return myType; }
			set { myType = value; }
		}

		/// <summary>Gets or sets the IP address of the device to connect to.</summary>
		public string Address
		{
			get { return myAddress; }
			set { myAddress = value; }
		}

		/// <summary>Gets or sets the name of the COM port the device is connected to.</summary>
		public string PortName
		{
			get { return com_port_name; }
			set { com_port_name = value; }
		}

		public SerialPort CommPort
		{
			get { return mySerialPort; }
			set { mySerialPort = value; }
		}

		/// <summary>Determines if the connection is currently open.</summary>
		public bool Connected
		{
			get
			{
				if ( myType == ConnectionType.ETHERNET ) {
					if ( myclient == null ) return false;
					// networkStream is nulled by Close and by read failures, so it marks a live
					// TCP link.
					return (networkStream != null);
				}
				else {
					if ( mySerialPort == null ) return false;
					return mySerialPort.IsOpen;
				}
			}
		}

		/// <summary>
		/// Opens an IP connection to a device.
		/// </summary>
		/// <param name="search">Whether to search for the device first.</param>
		public void OpenIPConnection(bool search)
		{
			try {
				if (myclient != null) myclient.Close();

				if ( search ) {
					if ( networkStream != null )
						networkStream.Close();
					if ( myclient != null )
						myclient.Close();

					// Keeps read failures silent while the search dialog runs.
					isConnecting = true;

					HiddenSearchForm frm = new HiddenSearchForm();
					frm.ShowDialog();

					// If the user canceled the search, just exit quietly back to the menus.
					if ( frm.Result == DialogResult.Cancel || frm.SelectedIP == "" ) {
						isConnecting = false;
						myParent.IsConnected = false;
						myParent.IsOnline = false;
						return;
					}

					isConnecting = false;

					Address = frm.SelectedIP;
				}

				if ( myclient != null )
				{
					myclient.Close();
					// With the stream cleared, a pending read on the old stream fails the
					// AsyncState check in IpMessageReceived and stops.
					networkStream = null;
				}

				// Connects synchronously; a refused or unresolved address throws into the catch
				// below.
				myclient = new SecureTcpClient(Address, myPortNum);

				myType = ConnectionType.ETHERNET;

				// The old timer is stopped and replaced so it cannot fire ConnectionLost for the
				// previous connection.
				if ( rvcliTimeout != null ) rvcliTimeout.Stop();
				rvcliTimeout = new Timer();
				rvcliTimeout.Interval = tcp_timeout;
				rvcliTimeout.Tick += new EventHandler(ConnectionTimeout);
			}
			catch (Exception) {
				isConnecting = false;
				myParent.IsConnected = false;
				myParent.IsOnline = false;
				MessageBox.Show("Connection failed.");
				return;
			}
			networkStream = myclient.GetStream();
			// TLS is switched on before the reader and writer wrap the stream, so all traffic goes
			// through it.
			if ( UsesSSL )
				networkStream.ChangeSecurityProtocol(mySecurityOptions);
			streamReader = new System.IO.StreamReader(networkStream);
			streamWriter = new StreamWriter(networkStream);

			if ( streamWriter == null ) return;

			// The stream is passed as state so the callback can ignore reads from a replaced
			// stream; each callback arms the next read.
			networkStream.BeginRead(ipBuffer, 0, ipBuffer.Length, new AsyncCallback(IpMessageReceived), networkStream);

			expectingClose = false;
		}

		/// <summary>INTERNAL METHOD, DO NOT USE!  Opens an IP connection to the controller.</summary>
		public void OpenIPConnection()
		{
			try {
				if (myclient != null) myclient.Close();


				// Uses this fixed address and port, not Address and myPortNum.
				myclient = new SecureTcpClient("10.0.3.57", 50127);

				myType = ConnectionType.ETHERNET;

				if ( rvcliTimeout != null ) rvcliTimeout.Stop();
				rvcliTimeout = new Timer();
				rvcliTimeout.Interval = tcp_timeout;
				rvcliTimeout.Tick += new EventHandler(ConnectionTimeout);
			}
			catch (Exception) {
				MessageBox.Show("Connection failed.");
				return;
			}
			networkStream = myclient.GetStream();
			if ( UsesSSL )
				networkStream.ChangeSecurityProtocol(mySecurityOptions);
			streamReader = new System.IO.StreamReader(networkStream);
			streamWriter = new StreamWriter(networkStream);

			if ( streamWriter == null ) return;

			networkStream.BeginRead(ipBuffer, 0, ipBuffer.Length, new AsyncCallback(IpMessageReceived), networkStream);
		}

		/// <summary>Opens a serial connection to a device.</summary>
		/// <param name="search">Should it look for the device?</param>
		public bool OpenSerialConnection(bool search)
		{
			if ( mySerialPort != null ) {
				// Errors are ignored so a port that has already gone away does not stop reopening.
				try {
					mySerialPort.Close();
					mySerialPort.Dispose();
				}
				catch (Exception) {;}
			}

			myType = ConnectionType.SERIAL;

			if ( search ) {
                // The scanner is given this instance, so Interface is saved and put back whichever
                // way the dialog ends.
                ACAE5Interface temp = Interface;

                SerialPortScanner dlg = new SerialPortScanner(this, myProductName);

                DialogResult result = dlg.ShowDialog();

				if ( result == DialogResult.Cancel ) {
					if ( mySerialPort != null ) mySerialPort.Close();
					Interface = temp;
					return false;
				}

				// On OK the code relies on the scanner having left an open port in mySerialPort.
				PortName = mySerialPort.PortName;

                Interface = temp;
			}
			else
			{
				// If opening fails mySerialPort becomes null and the method returns false.
				CreateSerialPort(PortName);
            }

			if ( rvcliTimeout != null ) rvcliTimeout.Stop();
			rvcliTimeout = new Timer();
			rvcliTimeout.Interval = tcp_timeout;
			rvcliTimeout.Tick += new EventHandler(ConnectionTimeout);

			expectingClose = false;

			return mySerialPort != null;
		}

		/// <summary>Creates a serial port using the name argument and opens it.</summary>
		/// <param name="name">The name of the port to open.</param>
		public void CreateSerialPort(string name)
		{
			if ( mySerialPort != null ) {
				mySerialPort.Close();
				mySerialPort.Dispose();
			}

			mySerialPort = new SerialPort(name);
			// Only the baud rate is set; the other settings keep the SerialPort defaults.
			mySerialPort.BaudRate = 115200;

			// Kept in a field so Close can unsubscribe the same delegate.
			serialDataHandler = new SerialDataReceivedEventHandler(HandleNewCOMData);
			mySerialPort.DataReceived += serialDataHandler;

			try {
				mySerialPort.Open();

				// Keeps the base stream's finalizer from running once the port has opened.
				if ( mySerialPort.IsOpen )
					GC.SuppressFinalize(mySerialPort.BaseStream);
			}
			catch (Exception) {
				// A missing or busy port leaves mySerialPort null; callers test for null to detect
				// failure.
				mySerialPort = null;
			}
		}

		/// <summary>INTERNAL METHOD, this receives data from the TCP connection.</summary>
		protected void IpMessageReceived(IAsyncResult result)
		{
			// Callbacks for a closed or replaced stream, or while an error is shown, end here
			// without arming another read.
			if ( !Connected || showingError || networkStream == null || result.AsyncState != networkStream ) return;

			int count;
			try {
				// Any data, even part of a line, stops the response timeout.
				rvcliTimeout.Stop();
				count = networkStream.EndRead(result);

				// no bytes: the device closed the connection
				if ( count == 0 ) throw new IOException("The device closed the connection.");
			}
			catch (Exception) {
				// During a device search failures stay silent and the stream is not cleared.
				if ( !isConnecting ) {
					networkStream.Close();
					networkStream = null;

					ConnectionLost();
				}
				return;
			}

			try {
				int i = 0;
				// Text held back from an earlier read goes in front of this one.
				LastResult = ipPartial;
				ipPartial = "";
				// Newline mode: bytes up to the first '\n' form the line. If the read ends first,
				// the text waits in ipPartial, e.g. "12 O" then "K\n" gives "12 OK", delivered as
				// "OK".
				if ( read_buffer_size < 0 ) {
					while ( ipBuffer[i] != '\n' ) {
						LastResult += (char)ipBuffer[i];
						i++;
                        if ( i >= count )
                        {
                            // the rest of the response comes with the next read
                            ipPartial = LastResult;
                            break;
                        }
					}
				}
				else {
					// Reads exactly read_buffer_size bytes whatever count is, so the value must
					// not exceed bufferSize (250); a larger value throws and is handled as a lost
					// connection.
					for ( int x = 0; x < read_buffer_size; x++ ) {
						LastResult += (char)ipBuffer[x];
					}

					// Drops the first two characters when a space is present, e.g. "0 OK" becomes
					// "OK".
					if ( LastResult.Contains(" ") )
						LastResult = LastResult.Substring(2, LastResult.Length - 2);
				}

				// Drops the first space-separated field and keeps the rest, e.g. "12 set ok"
				// becomes "set ok"; a single word stays whole.
				if ( LastResult.Length >= 2 && LastResult.Contains(" ") ) {
					string[] str = LastResult.Split(' ');
                    LastResult = str[1];
                    for (int q = 2; q < str.Length; q++)
                    {
                        LastResult += ' ' + str[q];
                    }
				}

				// A "no rv found" reply is passed on as an empty string.
				if ( LastResult.Contains("no rv found") )
					LastResult = "";
				else {
					// Trim removes '@' only at the ends, not inside the text.
					if ( LastResult.Contains("@") )
						LastResult = LastResult.Trim('@');
				}
			}
			catch (Exception) {
				networkStream.Close();
				networkStream = null;
				ConnectionLost();
				return;
			}

			try {
				if ( networkStream == null ) return;
				if ( !networkStream.CanRead ) return;

				// A fresh zeroed buffer means fixed-size mode reads zeros, not old bytes, past
				// count.
				ipBuffer = new byte[bufferSize];

				networkStream.BeginRead(ipBuffer, 0, ipBuffer.Length, new AsyncCallback(IpMessageReceived), networkStream);
			}
			catch (Exception) {
				showingError = true;
				networkStream.Close();
				networkStream = null;
				showingError = false;
			}

			// Only complete lines reach the parent, and only after the next read has been armed.
			if ( myParent != null && ipPartial == "" )
				myParent.AddToIncoming(LastResult);
		}

		/// <summary>Write a string back to the device to execute an RVCLI command.</summary>
		/// <param name="line">The command string.</param>
		public void WriteString(string line)
		{
			if ( showingError ) return;

			if ( myType == ConnectionType.SERIAL ) {
				if ( !mySerialPort.IsOpen ) {
					ConnectionLost();
					return;
				}

				mySerialPort.WriteLine(line);
				// The timer runs until a reply line stops it; otherwise ConnectionLost fires after
				// tcp_timeout ms, 7000 by default.
				rvcliTimeout.Start();

				LastMessage = line;
				// Cleared so the serial handler gathers only this command's reply.
				LastResult = "";
			}
			else {
				try {
					if ( streamWriter == null ) return;

					networkStream = myclient.GetStream();

					if ( networkStream != null )
					{
						LastMessage = line;
						LastResult = "";
						streamWriter.WriteLine(line);
						streamWriter.Flush();
						rvcliTimeout.Start();
					}
				}
				catch (Exception) {
					myclient.Close();
				}
			}
		}

		/// <summary>Receives incoming data from the serial connection.</summary>
		protected void HandleNewCOMData(object sender, EventArgs args)
		{
			if ( showingError ) return;

			SerialPort port = (SerialPort)sender;

			// ReadExisting can return part of a line; pieces gather in LastResult until a chunk
			// holds '\n'.
			theMessage = port.ReadExisting();
			LastResult += theMessage;

			// With no parent set, data keeps gathering and is never passed on.
			if ( myParent != null && theMessage.Contains("\n") ) {
				// All newlines are removed, so text after a newline in the same chunk joins the
				// same result.
				LastResult = LastResult.Replace("\n", "");

				// Same field stripping as the TCP path: "12 set ok" becomes "set ok"; a single
				// word is kept.
				if ( LastResult.Length >= 2 ) {
					string[] str = LastResult.Split(' ');
					if ( str.Length >= 2 ) {
						LastResult = str[1];
                        for (int q = 2; q < str.Length; q++)
                        {
                            LastResult += ' ' + str[q];
                        }
					}
				}

				rvcliTimeout.Stop();

				myParent.AddToIncoming(LastResult);
				LastResult = "";
			}
		}

		/// <summary>Closes the current connection.</summary>
		public void Close()
		{
			// a read that this close ends finds no stream, so it is no lost connection
			SecureNetworkStream stream = networkStream;
			networkStream = null;

			if ( mySerialPort != null ) {
				// Unsubscribing first keeps a late DataReceived from reaching this instance after
				// close.
				mySerialPort.DataReceived -= serialDataHandler;
				mySerialPort.Close();
			}

			if ( streamReader != null )
				streamReader.Close();

			if ( streamWriter != null )
				streamWriter.Close();

			if ( stream != null )
				stream.Close();

			if ( myclient != null )
				myclient.Close();
		}
    }
}
