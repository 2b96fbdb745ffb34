/*
 * Moves request and reply lines between the IO manager's queues and a controller, over a serial
 * port or a TCP socket. Transport holds the shared DoIo loop, reply parsing and controller
 * identification. SerialTransport and TCPTransport supply connecting, reading, writing, closing
 * and timeouts, and register themselves as parent so the base class dispatches to them. DoIo
 * connects once, then on each wake sends the queued requests, reads replies, passes mapped values
 * to the paired MappedElement setters and reports progress. A link is accepted only when the
 * product-name reply names an accepted type.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Russound.Hash;
using System.IO.Ports;
using ControllerProperties;
using System.Windows.Forms;
using CAV3Finder;

namespace IOManagerSpace
{
    //*************** Transport Object
    public abstract class Transport
    {
        /// <summary>
        /// The concrete transport that DoIo and the identification helpers call; it is null until
        /// SetParent, so SetParent must be called before DoIo.
        /// </summary>
        private Transport parent = null;
        /// <summary>
        /// Last reply line read by DoIo.
        /// </summary>
        protected string result;


        /// <summary>
        /// Outcome of one serial port attempt: Cancelled ends the port scan at once, while Failed
        /// moves on to the next port.
        /// </summary>
        public enum ConnectionStatus
        {
            Success,
            Failed,
            Cancelled
        }

        public Transport()
        {
        }
        public void SetParent(Transport _parent)
        {
            this.parent = _parent;
        }

        /// <summary>
        /// DoIo starts its request loop only when this returns SUCCESS.
        /// </summary>
        public abstract IOResponse Connect();
        public abstract string ReadLine();
        public abstract void WriteLine(string input);
        public abstract void Close();
        /// <summary>
        /// Implementations pass themselves to SetParent(Transport).
        /// </summary>
        public abstract void SetParent();
        /// <summary>
        /// Applies ConnectionParms.Timeout to the open port or socket.
        /// </summary>
        public abstract void SetTimeOut();
        /// <summary>
        /// Restores the default timeout unless ConnectionParms.FixedTimeout is set.
        /// </summary>
        public abstract void SetDefaultTimeOut();

        /// <summary>
        /// SUCCESS with EXITING makes the completion handler recycle the IO manager.
        /// </summary>
        private IOResponse ExitNow()
        {
            Trace.WriteLine("DoIO exiting now !!");
            return new IOResponse(Status.SUCCESS, IOState.EXITING);
        }

        /// <summary>
        /// Connects and reports a successful CONNECTING, then loops until STOP or an exception. A
        /// connect failure returns its response unchanged without entering the loop. Each wake
        /// handles only the requests counted at that moment; later ones wait for the next Begin.
        /// </summary>
        public IOResponse DoIo()
        {
            IOResponse response = parent.Connect();
            if (response.RC != Status.SUCCESS)
            {
                System.Diagnostics.Trace.WriteLine("DoIo reporting connection failure");
                return response;
            }

            IOManager.IoWorker.ReportProgress(0, new IOResponse(Status.SUCCESS, IOState.CONNECTING));
            
            while (true)
            {
                // Blocks until Begin or a keep-alive tick sets the auto-reset event.
                IOManager.IOBegin.WaitOne(Timeout.Infinite, false);
                Queue<RequestQType> requestQ = IOManager.RequestQ;
                Queue<MappedElement> responseElementQ = IOManager.ResponseElementQ;
                int requestQCnt = requestQ.Count;
                int responseQCnt = responseElementQ.Count;
                System.Diagnostics.Trace.WriteLine("ReqQCount  = " + requestQCnt.ToString());
                System.Diagnostics.Trace.WriteLine("RespQCount = " + responseQCnt.ToString());
                
                // A wake with an empty queue just loops back to waiting.
                if (requestQCnt != 0)
                {
                    // Now deque all the requests and start going
                    int rqIdx = 0;
                    // Only the head is checked, so STOP takes effect when it is the first request
                    // of the batch; any message containing the text matches.
                    if (requestQ.Peek().message.Contains(IOManager.STOP))
                    {
                        return ExitNow();
                    }
                    // The progress counter starts at zero out of the batch size.
                    IOManager.IoWorker.ReportProgress(0, new IOResponse(new ProgressCounter("Starting...", requestQCnt, 0)));
                    Thread.Sleep(1);

                    bool isKeepAlive = false;
                    // Example: with three queued requests, rqIdx runs 0, 1 and 2, and the progress
                    // reports carry those indexes against a total of three.
                    while (requestQCnt > rqIdx)
                    {
                        // Reset for each request, so after the loop it reflects only the last
                        // request handled.
                        isKeepAlive = false;
                        try
                        {
                            RequestQType qVal = requestQ.Dequeue();
                            string reqMessage = qVal.message;
                            bool readExpect;
                            switch (reqMessage)
                            {
                                // Nothing is written; the next incoming line is read and mapped.
                                case IOManager.WAIT_NOTIFY_MESSAGE:
                                    Trace.WriteLine("\nWriteLine ==>                      Wait Notify");
                                    readExpect = true;
                                    break;

                                default:
                                    // Requests starting with R, S or Q expect a mapped reply; any
                                    // other request still has its reply read and then discarded.
                                    readExpect = IsReadRequest(reqMessage);
                                    this.parent.WriteLine(reqMessage);
                                    Trace.WriteLine("\nWriteLine ==>                      " + reqMessage);
                                    Thread.Sleep(1);
                                    break;
                            }

                            // Read the response regardless of expectations
                            do
                            {
                                // A reply is always read, even for requests that expect none, so
                                // that replies stay aligned with requests. While no subscription
                                // is active, lines starting with N are skipped until a different
                                // line arrives.
                                result = this.parent.ReadLine();
                                Trace.WriteLine("ReadLine ==>                      " + result);
                            }while ((!IOManager.SubscriptionInProgress && IsNotifyResult(result)));

                            if (readExpect)
                            {
                                // Throws InvalidOperationException when no setter was queued for
                                // this reply, and the catch below then treats it as a lost
                                // connection.
                                MappedElement nextElem = responseElementQ.Dequeue();
                                // The keep-alive reply is consumed without mapping and without a
                                // progress report.
                                if (nextElem.ObjName == "KeepAlive")
                                {
                                    isKeepAlive = true;
                                }
                                else if (!result.Contains("timeout") && !result.Contains("No rv"))
                                {
                                    // A reply containing timeout or No rv still consumes its
                                    // setter without calling it, which keeps the pairing in step.
                                    nextElem.domainElementMethod(mapIt(result));
                                    if (nextElem.ObjName != null)
                                    {
                                        Trace.WriteLine("Mapped to ==>                      " + nextElem.ObjName);
                                    }
                                }
                            }
                            if (!isKeepAlive)
                            {
                                // The index is the zero-based position of the request just
                                // handled.
                                IOManager.IoWorker.ReportProgress(0, new IOResponse(new ProgressCounter(qVal.description, requestQCnt, rqIdx)));
                            }
                            Thread.Sleep(1);
                            rqIdx++;

                        }
                        catch (Exception exc)
                        {
                            // Any read, write, parse or dequeue failure closes the link and ends
                            // the worker with a failed IO_COMPLETE, which marks the connection
                            // lost.
                            Trace.WriteLine("DoIo failed !! " + exc.Message);
                            parent.Close();
                            return new IOResponse(Status.FAILED, IOState.IO_COMPLETE, "Connection lost.");
                            
                        }
                    }
                    // A batch whose last request was the keep-alive sends no IO_COMPLETE, so
                    // keep-alive ticks never reach the progress handler as completions.
                    if (!isKeepAlive)
                    {
                        // Leftover setters mean more setters were queued than replies were
                        // expected; they stay queued until the next Clear.
                        if (responseElementQ.Count != 0)
                        {
                            Trace.WriteLine("Error: Not all responses have been mapped.");
                        }
                        Trace.WriteLine("Total records processed = " + rqIdx);
                        IOManager.IoWorker.ReportProgress(0, new IOResponse(Status.SUCCESS, IOState.IO_COMPLETE));
                        Thread.Sleep(1);
                    }
                    else
                    {
                        Trace.WriteLine("Is keep alive response");
                    }
                }
            }
        }

        #region Parse Response
        /// <summary>
        /// A line starting with N needs at least three space-separated fields and returns the last
        /// field without its first and last characters; for example, N a b "42" gives 42. The
        /// single line E is returned unchanged. Any other line longer than two characters loses its
        /// first two, so S 123 gives 123. Everything else yields an empty string.
        /// </summary>
        private string mapIt(string result)
        {
            int len = result.Length;

            if (result.StartsWith("N"))
            {
                string[] splitResult = result.Split(' ');
                if (splitResult.Length > 2)
                {
                    string valReturned = splitResult[splitResult.Length - 1];
                    if (valReturned.Length > 2)
                    {
                        return valReturned.Substring(1, valReturned.Length - 2);
                    }
                }
            }
            else if (result == "E")
            {
                return result;
            }
            else
            {
                if (len > 2)
                {
                    return result.Substring(2, len - 2);
                }
            }
            return ""; // Empty elements not allowed (nor handled properly)
        }
        #endregion

        /// <summary>
        /// An empty request counts as not expecting a reply.
        /// </summary>
        private bool IsReadRequest(string request)
        {
            return ((request.Length > 0) &&
                     (request.StartsWith("R") || request.StartsWith("S") || request.StartsWith("Q")));
        }

        /// <summary>
        /// Lines starting with N are treated as notifications.
        /// </summary>
        private bool IsNotifyResult(string result)
        {
            return ((result.Length > 0) && (result.StartsWith("N")));
        }

        #region Controller Identification
        /// <summary>
        /// Writes the product-name query and reads one line, first rewriting one exact reply
        /// spelling to another. A reply of eight or more characters is stored without its first
        /// two, so S ABCDEF becomes ABCDEF; a shorter reply stores an empty controller type.
        /// </summary>
        private void GetProductName()
        {
            this.parent.WriteLine(IOManager.GET_PRODUCT_NAME_MESSAGE);
            string result = this.parent.ReadLine();
            if (result == "S Xstream-X5")
            {
                result = "S XStream X5";
            }
            //result – This is expecting the response to the R 0.0 message.
            if (result.Length >= 8)
            {
                ConnectionParms.ControllerType = result.Substring(2);
            }
            else 
            {
                ConnectionParms.ControllerType = "";
            }
            Trace.WriteLine("Controller type returned => " + ConnectionParms.ControllerType);
        }
        #endregion

        #region Product Key Verification
        /// <summary>
        /// Drops the first two characters of the MAC reply and turns colons into dashes, so S
        /// 00:1A:2B becomes 00-1A-2B. It then compares the hash library's unlock code for that
        /// value with SelectedKey stripped of dashes. Any failure inside the try, including a null
        /// SelectedKey, counts as a mismatch. A reply shorter than two characters throws before the
        /// try and reaches the caller.
        /// </summary>
        protected bool DoesProductKeyConfirm()
        {
            this.parent.WriteLine(IOManager.GET_PRODUCT_MAC_ADDRESS);
            string response = this.parent.ReadLine();
            response = response.Substring(2).Replace(":", "-");
            try
            {
                Russound.Hash.Generate hasher = new Russound.Hash.Generate();
                string calculatedKey = hasher.CreateUnlockCode(response);
                string givenKey = ConnectionParms.SelectedKey.Replace("-", "");
                return (givenKey == calculatedKey);
            }
            catch
            {
                // Hash function failed
                return false;
            }
        }
        #endregion

        #region Connect Port Test
        /// <summary>
        /// Queries the product name up to three times, stopping once the controller type contains
        /// one of the two accepted substrings. On success the link stays open. On a non-matching
        /// type or any exception, the link is closed and false is returned.
        /// </summary>
        protected bool TestPort()
        {
            try
            {
                int cnt = 1;
                this.GetProductName();
                for (; ((cnt < 3) && (!ConnectionParms.ControllerType.Contains("MCA") && 
                                      (!ConnectionParms.ControllerType.Contains("X5")))); cnt++)
                {
                    this.GetProductName();
                }

                if (ConnectionParms.ControllerType.Contains("MCA") || 
                     ConnectionParms.ControllerType.Contains("X5"))
                {
                    return true;
                }
                else
                {
                    parent.Close();
                    return false;
                }
            }
            catch
            {
                parent.Close();
                return false;
            }

        }
        #endregion

        /// <summary>
        /// Shared entry point for both transports' connection checks.
        /// </summary>
        protected bool CheckPort()
        {
            return (this.TestPort());
        }
    }

    //*************** Serial object
    #region SerialTransport
    public class SerialTransport : Transport
    {
        /// <summary>
        /// Static, so it outlives instances. The first pass uses a 2000 ms read timeout. Only this
        /// class can set the field and it never clears it, so once set, every later pass in this
        /// process uses ConnectionParms.Timeout.
        /// </summary>
        static bool reAttempt = false;

        private SerialPort comPort = new SerialPort();
        /// <summary>
        /// Static; the constructor loads it from ConnectionParms.PortName, and a successful attempt
        /// overwrites it with the port that answered, which the fixed-timeout retry then reuses.
        /// </summary>
        private static string comPortName;

        public SerialTransport()
        {
            comPortName = ConnectionParms.PortName;
        }

        public override void SetParent()
        {
            base.SetParent(this);
        }
        
        /// <summary>
        /// With no port name, every port on the machine is tried in order; otherwise only the named
        /// one is tried. Each attempt opens at 115200 baud with UTF-8, and the first port whose
        /// controller identifies correctly wins. Cancelled ends the scan at once, and if every port
        /// fails a FAILED response is returned.
        /// </summary>
        public override IOResponse Connect()
        {
            Trace.WriteLine("Connecting on serial port");

            string[] ports;
            if (comPortName == null)
            {
                ports = SerialPort.GetPortNames();
            }
            else
            {
                ports = new string[1];
                ports[0] = comPortName;
            }

            if (ports.Length == 0)
            {
                return new IOResponse(Status.FAILED, IOState.CONNECTING, "No serial ports were detected on this computer.");
            }
            else
            {
                foreach (string portName in ports)
                {
                    Trace.WriteLine("Attempting connection on " + portName);
                    
                    comPort = new SerialPort(portName);
                    comPort.Encoding = System.Text.Encoding.UTF8;
                    if (reAttempt)
                    {
                        SetTimeOut();
                    }
                    else
                    {
                        comPort.ReadTimeout = 2000;
                    }
                    comPort.BaudRate = 115200;
                    ConnectionStatus connectStatus = this.AttemptConnect();
                    switch (connectStatus)
                    {
                        case ConnectionStatus.Success:
                            Trace.WriteLine("Serial connection successful on " + portName);
                            comPort.NewLine = "\n";
                            comPortName = portName;
                            GC.SuppressFinalize(comPort.BaseStream);

                            // With a fixed timeout, the first success closes the port, waits three
                            // seconds and reconnects. The recursive call opens only the chosen
                            // port, with ConnectionParms.Timeout as its read timeout, and it does
                            // not recurse again because reAttempt is now true.
                            if (ConnectionParms.FixedTimeout && !reAttempt)
                            {
                                reAttempt = true;
                                Close();
                                System.Threading.Thread.Sleep(3000);
                                return Connect();
                            }

                            return new IOResponse(Status.SUCCESS, IOState.CONNECTING);
                        case ConnectionStatus.Cancelled:
                            Trace.WriteLine("Com port connection cancelled !");
                            return new IOResponse(Status.CANCELLED, IOState.CONNECTING, "Connection cancelled.");
                    }
                }
                return new IOResponse(Status.FAILED, IOState.CONNECTING, "No connected controllers were found.");
            }
        }

        /// <summary>
        /// When ReadBufferSize is above zero, this reads exactly ReadBufferSize + 1 bytes and
        /// decodes all but the last; size 4, for example, fills five bytes and returns the first
        /// four as text. Each Read may return fewer bytes, so the loop resumes at totalRead with
        /// the remaining count. Otherwise it reads up to the port's newline.
        /// </summary>
        public override string ReadLine()
        {
            if (IOManager.ReadBufferSize > 0)
            {
                byte[] result = new byte[IOManager.ReadBufferSize + 1];
                int read = 0;
                int totalRead = 0;

                int messageSize = IOManager.ReadBufferSize + 1;

                while (totalRead <= IOManager.ReadBufferSize)
                {
                    read = comPort.Read(result, totalRead, messageSize);
                    totalRead += read;
                    messageSize -= read;
                }

                return System.Text.Encoding.UTF8.GetString(result, 0, IOManager.ReadBufferSize);
            }
            else
            {

                return comPort.ReadLine();
            }
        }

        /// <summary>
        /// The appended space is one UTF-8 byte and is overwritten with 0x0A, so the bytes sent are
        /// the input followed by a newline; R 0.0 goes out as six bytes.
        /// </summary>
        public override void WriteLine(string input)
        {
            string _input = input + " ";
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(_input);
            inputBytes[inputBytes.Length - 1] = 0x0A;
            comPort.Write(inputBytes, 0, inputBytes.Length);
        }

        /// <summary>
        /// Errors during closing are ignored; after closing an open port it waits two seconds
        /// before returning.
        /// </summary>
        public override void Close()
        {
            Trace.WriteLine("Disconnecting from controller...");
            
            try
            {
                if (comPort != null)
                {
                    Trace.WriteLine("Comport not null...");
                    if (comPort.IsOpen)
                    {
                        Trace.WriteLine("Closing comport...");
                        this.comPort.Close();
                        this.comPort.Dispose();
                        Thread.Sleep(2000);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the read timeout in milliseconds, and has no effect when no port object exists.
        /// </summary>
        public override void SetTimeOut()
        {
            if(this.comPort != null)
            {
                this.comPort.ReadTimeout = ConnectionParms.Timeout;
            }
        }

        /// <summary>
        /// With FixedTimeout set, the configured timeout is kept; otherwise it goes back to 7000 ms
        /// and is applied.
        /// </summary>
        public override void SetDefaultTimeOut()
        {
            if (!ConnectionParms.FixedTimeout)
            {
                ConnectionParms.Timeout = ConnectionParms.DEFAULT_TIMEOUT;
                this.SetTimeOut();
            }
        }

        /// <summary>
        /// Checks for cancellation first, then opens the port and runs the identification check. An
        /// exception closes the port and reports Cancelled if cancellation arrived meanwhile,
        /// otherwise Failed. A failed identification has already closed the port.
        /// </summary>
        private ConnectionStatus AttemptConnect()
        {
            if(IOManager.IoWorker.CancellationPending)
            {
                return ConnectionStatus.Cancelled;
            }
            else
            {
                try
                {
                    comPort.Open();
                    if (comPort.IsOpen)
                    {
                        if (this.CheckPort())
                        {
                            return ConnectionStatus.Success;
                        }
                    }
                }
                catch(Exception e)
                {
                    this.Close();
                    if(IOManager.IoWorker.CancellationPending)
                    {
                        return ConnectionStatus.Cancelled;
                    }
                    Trace.WriteLine("Serial port open failed " + e.Message);
                    return ConnectionStatus.Failed;
                }
                return ConnectionStatus.Failed;
            }
        }

        
    }
    #endregion


    //////*************** TCP Object
    #region TCPTransport
    public class TCPTransport : Transport
    {
        /// <summary>
        /// Fixed controller port for TCP connections.
        /// </summary>
        private const int PORT = 9620;

        /// <summary>
        /// Static, so constructing a new TCPTransport changes the address for every instance; a
        /// successful search also overwrites it.
        /// </summary>
        static string address;                 //IP Address of controller
        private const int BUFFER_SZ = 1024;

        /// <summary>
        /// The socket, stream and reader are static and shared the same way; Close nulls the socket
        /// and Connect builds new ones.
        /// </summary>
        static Socket socket;          //TCP Socket object
        static StreamReader sr;
        static NetworkStream ns;

        public TCPTransport(string _address)
        {
            address = _address;
        }

        public override void SetParent()
        {
            base.SetParent(this);
        }

        #region Search IpAddress
        /// <summary>
        /// Shows the modal search form; a cancel or an empty selection fails the connection, and
        /// otherwise the chosen address is stored both here and in ConnectionParms.
        /// </summary>
        private bool SearchIpAddress()
        {
            HiddenSearchForm finder = new HiddenSearchForm();
            finder.ShowDialog();

            if (finder.Result == DialogResult.Cancel || finder.SelectedIP == "")
            {
                return false;
            }
            else
            {
                ConnectionParms.IPAddress = finder.SelectedIP;
                address = finder.SelectedIP;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Optionally searches for the address, then opens a stream socket to port 9620 with
        /// ConnectionParms.Timeout as the receive timeout and 1024-byte buffers. The controller
        /// must identify itself, and certain controller types must also pass the product-key check.
        /// Any exception closes the socket and returns a generic failure; a failed identification
        /// has already closed it.
        /// </summary>
        public override IOResponse Connect()
        {
            if (ConnectionParms.ControllerSearch && !SearchIpAddress())
            {
                Trace.WriteLine("Error: TCP - Failed to find IP address.");
                return new IOResponse(Status.FAILED, IOState.CONNECTING, "Connection failed.");
            }
            Trace.WriteLine("Attempting TCP connect on: " + address);
            try
            {
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);

                this.SetTimeOut();
                
                socket.NoDelay = true;
                socket.ReceiveBufferSize = BUFFER_SZ;
                socket.SendBufferSize = BUFFER_SZ;

                socket.Connect(address, PORT);

                ns = new NetworkStream(socket);
                sr = new StreamReader(ns);

                if (CheckPort() == false)
                {
                    return new IOResponse(Status.FAILED, IOState.CONNECTING, "Connection failed.");
                }
                if (ConnectionParms.ControllerType.Contains("ACA") // ACAU4, ACAE4, ACAF4, ACAE5, ACAU5, ACAF5
                    && this.DoesProductKeyConfirm() == false) // Check to see if ACA is authorized for Virtual use
                {
                    this.Close();
                    return new IOResponse(Status.FAILED, IOState.CONNECTING, "Product key incorrect.");
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error: TCP - Unable to connect to controller." + e.Message);
                this.Close();
                return new IOResponse(Status.FAILED, IOState.CONNECTING, "Connection failed.");
            }

            Trace.WriteLine("TCP connect successful " + address + ":" + PORT);
            return new IOResponse(Status.SUCCESS, IOState.CONNECTING);
        }


        /// <summary>
        /// Reads one line; if it is empty, waits 2 ms and returns the next line instead, so at most
        /// one empty line is skipped.
        /// </summary>
        public string ReadOneLine()
        {
            // ReadLine Transaction 
            string result = sr.ReadLine();

            // Fix for stream read churning 
            if (result == "")
            {
                Thread.Sleep(2);
                result = sr.ReadLine();
            }
            return result;
        }

        /// <summary>
        /// Fixed-size mode matches the serial version: ReadBufferSize + 1 bytes are received and
        /// the last is dropped. A zero-byte receive means the peer closed the socket; it becomes an
        /// IOException, which DoIo reports as a lost connection.
        /// </summary>
        public override string ReadLine()
        {
            if (IOManager.ReadBufferSize > 0)
            {
                byte[] result = new byte[IOManager.ReadBufferSize + 1];
                int read = 0;
                int totalRead = 0;
                int messageSize = IOManager.ReadBufferSize + 1;
                while (totalRead <= IOManager.ReadBufferSize)
                {
                    read = socket.Receive(result, totalRead, messageSize, SocketFlags.None);
                    if (read == 0)
                    {
                        throw new IOException("The controller closed the connection.");
                    }
                    totalRead += read;
                    messageSize -= read;
                }
                return System.Text.Encoding.UTF8.GetString(result, 0, IOManager.ReadBufferSize);
            }
            else
            {
                return ReadOneLine();
            }
        }

        /// <summary>
        /// Sends the UTF-8 bytes of the input plus a newline in one Send, first sizing the send
        /// buffer to that byte count.
        /// </summary>
        public override void WriteLine(string input)
        {
            socket.NoDelay = true;
            socket.ReceiveBufferSize = BUFFER_SZ;

            socket.SendBufferSize = input.Length + 1;

            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input + "\n");

            socket.SendBufferSize = inputBytes.Length;
            socket.Send(inputBytes);

        }

        /// <summary>
        /// Closes and clears only the socket; a second call does nothing because of the null check.
        /// </summary>
        public override void Close()
        {
            Trace.WriteLine("Disconnecting from controller...");
            if (socket != null)
            {
                socket.Close();
                socket = null;
            }
        }


        /// <summary>
        /// Sets the socket's receive timeout in milliseconds, and has no effect when no socket
        /// exists.
        /// </summary>
        public override void SetTimeOut()
        {
            if (socket != null)
            {
                socket.ReceiveTimeout = ConnectionParms.Timeout;
            }
        }

        public override void SetDefaultTimeOut()
        {
            // The timeout should return to default if it was not a fixed value in the first place
            if (!ConnectionParms.FixedTimeout)
            {
                ConnectionParms.Timeout = ConnectionParms.DEFAULT_TIMEOUT;
                this.SetTimeOut();
            }
        }

        private void ReadTimeout(object sender, EventArgs eArgs)
        {
            Close();
        }
    }
    #endregion

    #region MappedElement
    /// <summary>
    /// Pairs a setter delegate with a name. DoIo calls the setter with the mapped reply, and the
    /// name KeepAlive marks the keep-alive element, whose setter is never called.
    /// </summary>
    public class MappedElement
    {
        private string objName;
        private string text;
        public DomainElementSetMethod domainElementMethod;

        public string ObjName
        {
            get { return objName; }
            set { objName = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public MappedElement(DomainElementSetMethod _domainElementMethod, string _objName)
        {
            domainElementMethod = _domainElementMethod;
            objName = _objName;
        }

        /// <summary>
        /// Receives the value extracted from one controller reply.
        /// </summary>
        public delegate void DomainElementSetMethod(string value);
    }
    #endregion
}
