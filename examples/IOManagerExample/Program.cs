// Example: connects the IOManagerSpace library to the controller on 127.0.0.1:9620 (or on the
// serial port given as argument), reads the MAC address in one transaction, printing the progress,
// then prints the XML of one RVDefs.Command.
using System;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ControllerProperties;
using IOManagerSpace;
using RVDefs;

namespace IOManagerExample
{
    /// <summary>
    /// Passes itself to IOManager as the parent screen, so IOManager's progress reports reach
    /// ShowProgress, which ends each wait that Run starts.
    /// </summary>
    internal class Program : IParentIO
    {
        /// <summary>
        /// Holds the state whose report ends the current wait. Run sets it before each start.
        /// </summary>
        private IOState awaited;
        private bool done;

        public void ShowProgress(IOResponse status)
        {
            Console.WriteLine("{0} {1} {2}{3}", status.State, status.RC, status.Message, status.ProgressCounter == null ? "" :
                status.ProgressCounter.description + " " + status.ProgressCounter.precentComplete + "%");
            // A wait ends on the awaited state or on the first report that is not a success, so a
            // failed step doesn't wait out the full timeout.
            done = status.State == awaited || !status.IsSuccess;
        }

        // the progress comes through the window messages of this thread
        private void Run(ThreadStart start, IOState state)
        {
            awaited = state;
            done = false;
            start();
            // The loop runs at most 1500 rounds of 10 ms, about 15 seconds. It returns silently on
            // timeout, so callers check the results themselves, as Main does with IsConnected.
            for (int i = 0; i < 1500 && !done; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static int Main(string[] args)
        {
            Program program = new Program();

            ControllerProperty.Text = "MCA-C5";
            // Any first argument selects serial and is also taken as the port name. Without one,
            // TCP is used.
            ConnectionParms.ConnectionType = args.Length > 0 ? ConnectionType.Serial : ConnectionType.Tcp;
            ConnectionParms.IPAddress = "127.0.0.1";
            ConnectionParms.PortName = args.Length > 0 ? args[0] : null;
            IOManager.ParentScreen = program;

            program.Run(IOManager.Connect, IOState.CONNECTING);
            // Exit code 1 means no connection was made, whether by failure or by timeout.
            if (!ConnectionParms.IsConnected)
                return 1;
            Console.WriteLine("Controller: " + ConnectionParms.ControllerType);

            string mac = null;
            program.Run(delegate
            {
                IOManager.PrepareToLoadQ();
                IOManager.AddRequest(IOManager.GET_PRODUCT_MAC_ADDRESS, "Reading the MAC address");
                // The callback writes into the local mac, which is read only after Run has waited
                // for IO_COMPLETE. It stays null if no value arrived.
                IOManager.AddResponseElement(value => mac = value, "MAC address");
                IOManager.Begin();
            }, IOState.IO_COMPLETE);
            Console.WriteLine("MAC address: " + mac);
            IOManager.IOComplete();
            program.Run(IOManager.Stop, IOState.EXITING);

            Command command = new Command();
            command.IsValid = true;
            command.CommandType = 1;
            command.Param = 12;
            command.Manufacturer = "Russound";
            command.KeyName = "Power";
            // Serializes the command with a fresh XmlDocument and an empty string argument, then
            // prints the node's outer XML.
            Console.WriteLine(command.GetXmlNode(new XmlDocument(), "").OuterXml);
            return 0;
        }
    }
}
