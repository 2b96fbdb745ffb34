/*
 * Drives the IOManager connect, transaction and stop cycle over TCP against the controller process
 * or a ScriptedDevice. It also checks ProgressCounter, the serial port scanner window and
 * Command's XML. The test class is itself the IParentIO: IOManager reports each IOResponse to
 * ShowProgress, which collects them, and WaitFor polls that list for a state. Connect must run
 * first, then each Transaction queues requests whose mapped values land in the values list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using ControllerProperties;
using IOManagerSpace;
using RVDefs;
using Xunit;

namespace Tests
{
    /// <summary>The IOManagerSpace library with the controller stand-in, and RVDefs.Command.</summary>
    public class IOManagerTests : IParentIO
    {
        private List<IOResponse> responses = new List<IOResponse>();

        public void ShowProgress(IOResponse status)
        {
            lock (responses)
                responses.Add(status);
        }

        /// <summary>
        /// Returns the earliest collected response in that state, or null after ten seconds.
        /// Callers clear the list first so an older response cannot match.
        /// </summary>
        private IOResponse WaitFor(IOState state)
        {
            IOResponse found = null;
            StandIns.Pump(() => { lock (responses) found = responses.Find(r => r.State == state); return found != null; }, 10000);
            return found;
        }

        private void Connect(string controller)
        {
            // Kill resets settings left by an earlier test before the new ones are set. Responses
            // are cleared before Connect so the CONNECTING result seen belongs to this connection.
            ConnectionParms.Kill();
            ConnectionParms.ConnectionType = ConnectionType.Tcp;
            ConnectionParms.IPAddress = "127.0.0.1";
            ConnectionParms.SelectedKey = "ABCD-EFGH";
            ControllerProperty.Text = controller;
            IOManager.ParentScreen = this;
            responses.Clear();
            IOManager.Connect();
        }

        private IOResponse Transaction(params string[] requests)
        {
            responses.Clear();
            // Each request is queued with its own text as both description and key, and its value
            // is appended to values by the mapping. IOComplete is called only after IO_COMPLETE
            // has been seen.
            IOManager.PrepareToLoadQ();
            foreach (string request in requests)
            {
                IOManager.AddRequest(request, request);
                IOManager.AddResponseElement(values.Add, request);
            }
            IOManager.Begin();
            IOResponse complete = WaitFor(IOState.IO_COMPLETE);
            IOManager.IOComplete();
            return complete;
        }

        /// <summary>
        /// xUnit builds a new instance per test, so this starts empty in each test but grows across
        /// the transactions of one test.
        /// </summary>
        private List<string> values = new List<string>();

        [Fact]
        public void TransactionOverTcpMapsTheValueAndStops()
        {
            // The controller answers 0.0 with MCA-C5 and 1.1 with 42, so identification succeeds
            // and R 1.1 maps to 42.
            Process controller = StandIns.Controller("MCA-C5");
            try
            {
                Connect("MCA-C5");
                Assert.Equal(Status.SUCCESS, WaitFor(IOState.CONNECTING).RC);
                Assert.Equal("MCA-C5", ConnectionParms.ControllerType);

                Assert.Equal(Status.SUCCESS, Transaction("R 1.1").RC);
                Assert.Equal(new[] { "42" }, values);
                // Progress reports carry the request text as their description.
                Assert.Contains(responses, r => r.State == IOState.INPROGRESS && r.ProgressCounter.description == "R 1.1");

                responses.Clear();
                IOManager.Stop();
                Assert.Equal(Status.SUCCESS, WaitFor(IOState.EXITING).RC);
            }
            finally
            {
                StandIns.Stop(controller);
            }
        }

        [Fact]
        public void IdentificationRejectsOtherProductsAndRefusesTheAcaKey()
        {
            // Each pair is the product the controller reports for 0.0 and the failure message
            // expected for it.
            foreach (string[] product in new[] { new[] { "CAV3", "Connection failed." }, new[] { "ACAE5-X5", "Product key incorrect." } })
            {
                Process controller = StandIns.Controller(product[0]);
                try
                {
                    Connect(product[0]);
                    IOResponse response = WaitFor(IOState.CONNECTING);
                    Assert.Equal(Status.FAILED, response.RC);
                    Assert.Equal(product[1], response.Message);
                    Assert.False(ConnectionParms.IsConnected);
                }
                finally
                {
                    StandIns.Stop(controller);
                }
            }
        }

        [Fact]
        public void ResponsesAreMappedByTheirKind()
        {
            // R 1.1 gets a notification for 2.2 before its status line S 42, and R 1.2 gets the
            // error E. S 1.3 is answered by a notification for its own key, and R 1.4 makes the
            // device close the connection.
            ScriptedDevice device = new ScriptedDevice(new Dictionary<string, string>
            {
                { "R 0.0", "S MCA-C5" },
                { "R 1.1", "N 2.2 \"7\"\nS 42" },
                { "R 1.2", "E" },
                { "S 1.3", "N 1.3 \"7\"" },
                { "R 1.4", null }
            });
            try
            {
                Connect("MCA-C5");
                Assert.Equal(Status.SUCCESS, WaitFor(IOState.CONNECTING).RC);

                // a notification is skipped when nothing is subscribed, and mapped when something is
                Transaction("R 1.1", "R 1.2");
                Transaction("S 1.3");
                // 42 comes from the status line after the skipped notification, E is kept as is,
                // and 7 arrives with its quotes removed.
                Assert.Equal(new[] { "42", "E", "7" }, values);

                // a read of a fixed size fails when the device closes before it is full
                IOManager.ReadBufferSize = 4;
                // The failure message arrives in the IO_COMPLETE response, which Transaction
                // returns.
                Assert.Equal("Connection lost.", Transaction("R 1.4").Message);
            }
            finally
            {
                device.Stop();
            }
        }

        [Fact]
        public void ProgressCountsFromZeroPercent()
        {
            // The percentage is done over total times 100: 0 of 4 gives 0, and 3 of 4 gives 75.
            Assert.Equal(0, new ProgressCounter("Starting...", 4, 0).precentComplete);
            Assert.Equal(75, new ProgressCounter("R 1.1", 4, 3).precentComplete);
        }

        [Fact]
        public void ScannerNamesTheControllerAndCancels()
        {
            ControllerProperty.Text = "MCA-C5";
            SerialPortScanner scanner = new SerialPortScanner();
            scanner.Show();
            Label status = StandIns.Find<Label>(scanner, "statusLabel");
            // The label names the controller set in ControllerProperty.Text. Pump lets the window
            // process messages until the text appears.
            Assert.True(StandIns.Pump(() => status.Text == "Please wait while the MCA-C5 is located...", 2000));

            StandIns.Find<Button>(scanner, "cancel").PerformClick();
            Assert.True(scanner.ConnectionCanceled);
            // After cancel the window may be disposed or only hidden; either passes.
            Assert.True(scanner.IsDisposed || !scanner.Visible);
        }

        [Fact]
        public void CommandWritesItsXml()
        {
            Command command = new Command();
            command.IsValid = true;
            command.CommandType = 2;
            command.Param = 7;
            command.DeviceType = 3;
            command.DeviceCode = 120;
            command.Manufacturer = "Sony";
            command.KeyName = "Power";

            // IsValid is written as 1, and Param appears under the element KeyCode; the elements
            // follow this fixed order.
            Assert.Equal("<Command><Valid>1</Valid><CommandType>2</CommandType><KeyCode>7</KeyCode><DeviceType>3</DeviceType>" +
                "<DeviceCode>120</DeviceCode><Manufacturer>Sony</Manufacturer><KeyName>Power</KeyName></Command>",
                command.GetXmlNode(new XmlDocument(), "").OuterXml);
        }
    }
}
