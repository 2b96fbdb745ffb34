/*
 * Runs all controller IO on one background worker, driven by static singletons. Callers fill
 * ConnectionParms, then call IOManager.Connect, which builds a TCP or serial Transport and starts
 * its DoIo loop. Each transaction then calls PrepareToLoadQ, queues requests with AddRequest and
 * matching reply setters with AddResponseElement, and calls Begin to wake the worker. The worker's
 * progress and completion events update connection state and forward each IOResponse to the parent
 * screen. IOComplete resets per-transaction state. For some controller types it also restarts a
 * one-minute keep-alive timer, which feeds its own request into the same queues.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Xml;
using System.Diagnostics;
using CAV3Finder;
using ControllerProperties;



namespace IOManagerSpace
{
    #region ConnectionParms
    /// <summary>
    /// Lazily created singleton holding connection settings and state; every static property reads
    /// or writes the one shared instance. Defaults are no connection type, not connected, a 7000 ms
    /// timeout, and search and fixed timeout off.
    /// </summary>
    public class ConnectionParms
    {
        public const int DEFAULT_TIMEOUT = 7000;
        static ConnectionParms connectParms = null;
        private ConnectionType transportType = ConnectionType.None;
        private string ipAddress;
        private string portName;
        private int timeout = DEFAULT_TIMEOUT;
        /// <summary>
        /// Set during port testing from the product-name reply with its first two characters
        /// removed; empty when the reply is shorter than eight characters.
        /// </summary>
        private string controllerType;
        private bool connected = false;
        /// <summary>
        /// Compared, with dashes removed, against the unlock code computed from the controller's
        /// MAC reply during TCP connects to certain controller types.
        /// </summary>
        private string selectedKey;
        /// <summary>
        /// When true, a TCP connect first shows a search dialog to pick the address.
        /// </summary>
        private bool controllerSearch = false;
        /// <summary>
        /// When true, SetDefaultTimeOut leaves Timeout unchanged after a transaction, and a serial
        /// connection is reopened once so the configured timeout applies.
        /// </summary>
        private bool fixedTimeout = false;
        private bool suppressIOWarnings = false;
        
        public static string ControllerType
        {
            get { return Instance.controllerType; }
            set { Instance.controllerType = value; }
        }
        public static bool IsConnected
        {
            get { return Instance.connected; }
            set { Instance.connected = value; }
        }
        public static ConnectionType ConnectionType
        {
            get { return Instance.transportType; }
            set { Instance.transportType = value; }
        }

        public static string SelectedKey
        {
            get { return Instance.selectedKey; }
            set { Instance.selectedKey = value; }
        }

        public static bool ControllerSearch
        {
            get { return Instance.controllerSearch; }
            set { Instance.controllerSearch = value; }
        }

        public static string IPAddress
        {
            get { return Instance.ipAddress; }
            set { Instance.ipAddress = value; }
        }

        public static string PortName
        {
            get { return Instance.portName; }
            set { Instance.portName = value; }
        }

        public static int Timeout
        {
            get { return Instance.timeout; }
            set { Instance.timeout = value; }
        }

        public static bool FixedTimeout
        {
            get { return Instance.fixedTimeout; }
            set { Instance.fixedTimeout = value; }
        }

        public static bool SuppressIOWarnings
        {
            get { return Instance.suppressIOWarnings; }
            set { Instance.suppressIOWarnings = value; }
        }

        /// <summary>
        /// Drops the shared instance, so the next property access creates a fresh one and every
        /// setting returns to its default.
        /// </summary>
        public static void Kill()
        {
            connectParms = null;
        }
        
        /// <summary>
        /// Creates the instance on first access and returns that same one until Kill is called.
        /// </summary>
        public static ConnectionParms Instance
        {
            get
            {
                if (connectParms == null)
                {
                    connectParms = new ConnectionParms();
                }
                return connectParms;
            }
        }
        
    }
    #endregion

    #region RequestQType
    /// <summary>
    /// One queued request: message is written to the controller (except the wait-notify marker) and
    /// description labels its progress report.
    /// </summary>
    public struct RequestQType
    {
        public string message;
        public string description;

        public RequestQType(string _message, string _description)
        {
            message = _message;
            description = _description;
        }
    }
    #endregion

    public partial class IOManager : System.Windows.Forms.Form
    {
        /// <summary>
        /// A request containing this text makes DoIo return an EXITING response when that request
        /// is at the head of the queue.
        /// </summary>
        public const string STOP = "stop";
        /// <summary>
        /// Queued by WaitNotify: DoIo writes nothing for it but still reads one reply and maps it
        /// to the next response element.
        /// </summary>
        public const string WAIT_NOTIFY_MESSAGE = "Wait Notify";
        /// <summary>
        /// Sent by each keep-alive tick and by port testing; during testing its reply becomes the
        /// controller type.
        /// </summary>
        public const string GET_PRODUCT_NAME_MESSAGE = "R 0.0";
        /// <summary>
        /// Its reply, without the first two characters, feeds the product-key check.
        /// </summary>
        public const string GET_PRODUCT_MAC_ADDRESS = "R 0.13.1";

        /// <summary>
        /// ReInit sets this back to null so that Instance builds a new form, worker and event.
        /// </summary>
        private static IOManager ioMgr = null;
        /// <summary>
        /// Receives every progress and completion response; the worker events call it without a
        /// null check, so it must be set before Connect.
        /// </summary>
        private static IParentIO parentScreen = null;

        private Transport myIO = null;

        /// <summary>
        /// Requests waiting for the worker, consumed first in, first out. A response element must
        /// be queued for every request that expects a reply, in the same order.
        /// </summary>
        private Queue<RequestQType> requestQ = new Queue<RequestQType>(256);
        /// <summary>
        /// Auto-reset: each Set releases one WaitOne in DoIo, which then handles only the requests
        /// counted at that moment.
        /// </summary>
        private AutoResetEvent ioBegin = new AutoResetEvent(false);
        /// <summary>
        /// Setters paired in order with replies to read requests; DoIo dequeues one per expected
        /// reply.
        /// </summary>
        private Queue<MappedElement> responseElementQ = new Queue<MappedElement>(256);

        /// <summary>
        /// True between a subscribe request (starting with S) and an unsubscribe (starting with U)
        /// or IOComplete. While true, DoIo keeps lines starting with N as replies instead of
        /// skipping them.
        /// </summary>
        private bool subscriptionInProgress = false;
        /// <summary>
        /// When above zero, both transports read exactly this many bytes plus one per reply instead
        /// of a line; IOComplete resets it to zero.
        /// </summary>
        private int readBufferSize = 0;
	
        #region Static Properties
        public static IParentIO ParentScreen
        {
            set { parentScreen = value; }
        }
        public static AutoResetEvent IOBegin
        {
            get { return IOManager.Instance.ioBegin; }
        }
        public static int ReadBufferSize
        {
            get{return IOManager.Instance.readBufferSize; }
            set{IOManager.Instance.readBufferSize = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Private so the form is created only through Instance; the keep-alive element is built
        /// once and re-queued by every timer tick.
        /// </summary>
        private IOManager()
        {
            InitializeComponent();
            this.keepAliveResponse = new MappedElement(SetKeepAlive, "KeepAlive");
        }
        #endregion

        /// <summary>
        /// Writes the pending request messages to trace output between separator lines without
        /// removing them.
        /// </summary>
        public static void PrintQ()
        {
            System.Diagnostics.Trace.WriteLine("************************************************************");
            foreach(RequestQType message in Instance.requestQ)
            {
                System.Diagnostics.Trace.WriteLine("Q => " + message.message);
            }
            System.Diagnostics.Trace.WriteLine("************************************************************");
        }

        public static int Count
        {
            get { return Instance.requestQ.Count; }
        }

        /// <summary>
        /// Empties both queues; runs at the start and end of each transaction so that stale
        /// requests or setters cannot pair with new replies.
        /// </summary>
        public static void Clear()
        {
            if (Instance.requestQ.Count > 0)
            {
                Instance.requestQ.Clear();
            }
            if (Instance.responseElementQ.Count > 0)
            {
                Instance.responseElementQ.Clear();
            }
        }

        public static BackgroundWorker IoWorker
        {
            get { return Instance.ioWorker; }
        }

        public static Queue<MappedElement> ResponseElementQ
        {
            get { return Instance.responseElementQ; }
        }

        public static Queue<RequestQType> RequestQ
        {
            get { return Instance.requestQ; }
        }

        public static bool SubscriptionInProgress
        {
            get { return Instance.subscriptionInProgress; }
        }
        /// <summary>
        /// Does nothing unless the worker is running. Otherwise it marks the link disconnected,
        /// queues STOP and wakes DoIo. DoIo returns EXITING when STOP heads the queue, and
        /// RunWorkerCompleted then calls ReInit.
        /// </summary>
        public static void Stop()
        {
            if (Instance.ioWorker.IsBusy)
            {
                System.Diagnostics.Trace.WriteLine("Stopping IOManager");
                ConnectionParms.IsConnected = false;
                AddRequest(STOP);
                Begin();
            }
        }

        /// <summary>
        /// Tears down the transport, keep-alive timer, worker, event and form, then clears the
        /// singleton so the next Instance call starts from scratch.
        /// </summary>
        private static void ReInit()
        {
            Instance.myIO.Close();
            StopKeepAliveTimer();
            Instance.ioWorker.Dispose();
            Instance.ioBegin.Close();
            Instance.Dispose();
            ioMgr = null;
        }

        /// <summary>
        /// Ignored while already connected; any connection type other than Tcp produces a serial
        /// transport. SetParent must run before the worker starts, because DoIo dispatches Connect,
        /// ReadLine and WriteLine through the parent. RunWorkerAsync then runs DoIo on the worker
        /// thread and throws InvalidOperationException if the worker is still busy.
        /// </summary>
        public static void Connect()
        {
            if (!ConnectionParms.IsConnected)
            {
                System.Diagnostics.Trace.Assert(ConnectionParms.ConnectionType != ConnectionType.None,
                                        "ConnectionParms.ConnectionType is not set.",
                                        "You must set the ConnectionParms.ConnectionType prior to connecting with the IOManager !!");

                if (ConnectionParms.ConnectionType == ConnectionType.Tcp)
                {
                    System.Diagnostics.Trace.WriteLine("Creating a TCP Connection");
                    Instance.myIO = new TCPTransport(ConnectionParms.IPAddress);
                    Instance.myIO.SetParent();
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("Creating a Serial Connection");
                    Instance.myIO = new SerialTransport();
                    Instance.myIO.SetParent();
                }

                Instance.ioWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Example: a message of S 1.2 sets the flag, U 1.2 clears it, and any other first letter
        /// leaves it unchanged.
        /// </summary>
        private static void SetSubsciptionStatus(string message)
        {
            if (message.StartsWith("S"))
            {
                Instance.subscriptionInProgress = true;
            }
            else if (message.StartsWith("U"))
            {
                Instance.subscriptionInProgress = false;
            }
        }

        /// <summary>
        /// Unlike AddRequest, this does not change the subscription state.
        /// </summary>
        public static void WaitNotify()
        {
            Instance.requestQ.Enqueue(new RequestQType(WAIT_NOTIFY_MESSAGE, ""));
        }

        public static void AddRequest(string message, string description)
        {
            SetSubsciptionStatus(message);
            Instance.requestQ.Enqueue(new RequestQType(message, description));
        }

        public static void AddRequest(string message)
        {
            SetSubsciptionStatus(message);
            Instance.requestQ.Enqueue(new RequestQType(message, ""));
        }

        /// <summary>
        /// Queues the setter that DoIo will call with the mapped reply of the next read request;
        /// the order must match the read requests in requestQ.
        /// </summary>
        public static void AddResponseElement(MappedElement.DomainElementSetMethod setMethod, string objName)
        {
            MappedElement element = new MappedElement(setMethod, objName);
            Instance.responseElementQ.Enqueue(element);
        }

        /// <summary>
        /// Sets the subscription flag directly, whatever the message's first letter.
        /// </summary>
        public static void AddSubscription(string message, XmlNode result)
        {
            Instance.requestQ.Enqueue(new RequestQType(message, ""));
            Instance.subscriptionInProgress = true;
        }

        /// <summary>
        /// Starts a transaction: applies ConnectionParms.Timeout to the transport, stops keep-alive
        /// so its ticks cannot mix with the new requests, and empties both queues. It needs a
        /// transport, so Connect must have run.
        /// </summary>
        public static void PrepareToLoadQ()
        {
            Trace.WriteLine("BEGIN TRANSACTION");
            Instance.myIO.SetTimeOut();
            StopKeepAliveTimer();
            Clear();
        }

        /// <summary>
        /// Wakes DoIo to process everything queued so far.
        /// </summary>
        public static void Begin()
        {
            Trace.WriteLine("Beginning IO !!!");
            Instance.ioBegin.Set();
        }

        /// <summary>
        /// Ends a transaction unless keep-alive is active; PrepareToLoadQ clears that flag, so a
        /// normal transaction passes the check. Resets the queues, subscription flag, timeout and
        /// fixed-size reads, then restarts keep-alive if still connected.
        /// </summary>
        public static void IOComplete()
        {
            if (!Instance.keepAliveActive)
            {
                Trace.WriteLine("END TRANSACTION");
                Clear();
                Instance.subscriptionInProgress = false;
                Instance.myIO.SetDefaultTimeOut();
                Instance.readBufferSize = 0;
                if (ConnectionParms.IsConnected)
                {
                    StartKeepAliveTimer();
                }
            }
        }

        /// <summary>
        /// Sets CancellationPending, which the serial connect checks before and after trying each
        /// port.
        /// </summary>
        public static void CancelConnect()
        {
            Instance.ioWorker.CancelAsync();
        }

        #region EventHandlers
        /// <summary>
        /// DoIo returns only on a connection failure, STOP or a lost connection, and its response
        /// becomes the completion result.
        /// </summary>
        private void ioWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Trace.WriteLine("*** ioWorker_DoWork ***");
            e.Result = Instance.myIO.DoIo();
        }

        /// <summary>
        /// Receives every ReportProgress from DoIo. A successful CONNECTING or IO_COMPLETE marks
        /// the link connected; any failed response clears both the connected flag and the
        /// connection type. While keep-alive is active, progress is not forwarded. A successful
        /// CONNECTING starts keep-alive when it is not already running.
        /// </summary>
        private void ioWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            IOResponse response = (IOResponse)e.UserState;
            if (response.RC == Status.SUCCESS &&
                (response.State == IOState.CONNECTING || response.State == IOState.IO_COMPLETE))
            {
                // connected 
                ConnectionParms.IsConnected = true;
            }
            else if (response.IsSuccess == false)
            {
                ConnectionParms.IsConnected = false;
                ConnectionParms.ConnectionType = ConnectionType.None;
            }

            if (!Instance.keepAliveActive)
            {
                // Do not take work off background worker thread
                parentScreen.ShowProgress(response);
            }

            if (response.RC == Status.SUCCESS)
            {
                if (!Instance.keepAliveActive && response.State == IOState.CONNECTING)
                {
                    StartKeepAliveTimer();
                }
            }
        }

        /// <summary>
        /// EXITING recycles the whole manager first. A failed result marks the link disconnected
        /// and stops keep-alive. The parent always sees the final response.
        /// </summary>
        private void ioWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IOResponse result = (IOResponse)e.Result;
            if (result.State == IOState.EXITING)
            {
                // Recycle the IO Manager completely after exiting
                ReInit();
            }
            if (result.IsSuccess == false)
            {
                // Update class knowledge of connection state
                ConnectionParms.IsConnected = false;
                StopKeepAliveTimer();
            }
            parentScreen.ShowProgress(result);
        }

        /// <summary>
        /// This event fires every minute to keep the controller connection alive
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eArgs"></param>
        private void TimerTick(object sender, EventArgs eArgs)
        {
            // Runs on a thread-pool thread because the timer has no SynchronizingObject. Queues
            // one product-name request with the keep-alive element; DoIo reads its reply but
            // neither maps nor reports it.
            System.Diagnostics.Trace.WriteLine("********************      Keep Alive      ***********************");
            Instance.requestQ.Enqueue(new RequestQType(GET_PRODUCT_NAME_MESSAGE, ""));
            Instance.responseElementQ.Enqueue(Instance.keepAliveResponse);
            Instance.ioBegin.Set();
        }
        #endregion


        #region Keep Alive Timer
        /// <summary>
        /// Replaced by a new timer on every start and set to null on stop.
        /// </summary>
        private System.Timers.Timer keepAliveTimer = new System.Timers.Timer();
        /// <summary>
        /// True from StartKeepAliveTimer until StopKeepAliveTimer; it suppresses progress
        /// forwarding and makes IOComplete do nothing.
        /// </summary>
        private bool keepAliveActive = false;
        /// <summary>
        /// Acts only when IsC3 or IsC5E holds, the same condition that guards starting, so the flag
        /// is never set for other controller types.
        /// </summary>
        private static void StopKeepAliveTimer()
        {
            if (ControllerProperty.IsC3 || ControllerProperty.IsC5E)
            {
                if (IOManager.Instance.keepAliveTimer != null)
                {
                    Trace.WriteLine("Stopping keep alive timer");
                    Instance.keepAliveTimer.Stop();
                    Instance.keepAliveTimer.Dispose();
                    Instance.keepAliveTimer = null;
                }
                Instance.keepAliveActive = false;
            }
        }

        private const int ONE_MINUTE = 60000;
        /// <summary>
        /// Does nothing if keep-alive is already active; otherwise each tick, every 60000 ms, adds
        /// a keep-alive request and wakes DoIo.
        /// </summary>
        private static void StartKeepAliveTimer()
        {
            if (ControllerProperty.IsC3 || ControllerProperty.IsC5E)
            {
                if (!Instance.keepAliveActive)
                {
                    Trace.WriteLine("Starting keep alive timer");
                    
                    Instance.keepAliveActive = true;
                    if (Instance.keepAliveTimer != null)
                    {
                        Instance.keepAliveTimer.Dispose();
                    }
                    Instance.keepAliveTimer = new System.Timers.Timer();
                    Instance.keepAliveTimer.Elapsed += new System.Timers.ElapsedEventHandler(Instance.TimerTick);
                    Instance.keepAliveTimer.Interval = ONE_MINUTE;
                    Instance.keepAliveTimer.Start();
                }
            }
        }

        private MappedElement keepAliveResponse;
        /// <summary>
        /// Target of the keep-alive element; DoIo never calls it because it recognizes that element
        /// by its name.
        /// </summary>
        public void SetKeepAlive(string result)
        {
            // Simply eat the keep alive response
        }
        #endregion


        #region Singleton instance
        /// <summary>
        /// Builds the form lazily on first use or after ReInit.
        /// </summary>
        public static IOManager Instance
        {
            get
            {
                if (ioMgr == null)
                {
                    ioMgr = new IOManager();
                }
                return ioMgr;
            }
        }
        #endregion


    }
}
