using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using Bdev.Net.Dns;
using FenvaVel;
using IXBERIO;
using Microsoft.Win32;
using RVCLISharp;
using Xunit;

namespace Tests
{
    /// <summary>RVCLI over TCP with the controller stand-in, the product key check, the tunnel's DNS.</summary>
    public class ConnectionTests
    {
        /// <summary>Keeps what the device sends back.</summary>
        private class Receiver : ACAE5Interface
        {
            /// <summary>
            /// Guarded by the lock in AddToIncoming; the tests only poll its Count.
            /// </summary>
            public List<string> Received = new List<string>();

            public override void AddToIncoming(string result)
            {
                lock (Received)
                    Received.Add(result);
            }
        }

        [Fact]
        public void RvcliReadsValuesFromTheController()
        {
            // A client built without a receiver reports not connected before OpenIPConnection is
            // ever called.
            Assert.False(new RVCLI("ACA-E5").Connected);
            // The controller process is started with 0.0=ACA-E5, 0.13.1=00:11:22:33:44:55 and
            // 1.1=42. So R 0.13.1 reads the MAC address, and R 9.9, which it does not hold, is
            // answered with E.
            Process controller = StandIns.Controller("ACA-E5");
            try
            {
                Receiver receiver = new Receiver();
                RVCLI cli = new RVCLI(receiver, "ACA-E5");
                cli.Address = "127.0.0.1";
                cli.OpenIPConnection(false);
                Assert.True(cli.Connected);

                cli.WriteString("R 0.13.1");
                // Waiting for the first reply before sending the second keeps the two results in
                // request order for the Equal below.
                Assert.True(StandIns.Pump(() => receiver.Received.Count == 1, 5000));
                cli.WriteString("R 9.9");
                Assert.True(StandIns.Pump(() => receiver.Received.Count == 2, 5000));
                Assert.Equal(new[] { "00:11:22:33:44:55", "E" }, receiver.Received);
                cli.Close();
            }
            finally
            {
                StandIns.Stop(controller);
            }
        }

        [Fact]
        public void ReadFromDeviceRefusesEveryProductKey()
        {
            ACAE5Project project = StandIns.StartProgram("OFF");
            List<string> seen = new List<string>();
            Process controller = null;
            int messages = 0;
            // The first two QuickStart windows choose online Ethernet and Read From Device, and
            // the third is cancelled. Each attempt gives the key ABCD-EFGH and the address
            // 127.0.0.1.
            Timer driver = StandIns.OnDialog(form =>
            {
                seen.Add(form.GetType().Name);
                if (form is QuickStart && messages < 2)
                {
                    StandIns.Find<RadioButton>(form, "onlineProgrammingButton").PerformClick();
                    StandIns.Find<RadioButton>(form, "ethernetButton").PerformClick();
                    StandIns.Find<Button>(form, "readFromDevice").PerformClick();
                }
                else if (form is QuickStart)
                    StandIns.Find<Button>(form, "cancel").PerformClick();
                else if (form is EnterProductKey)
                {
                    StandIns.Find<TextBox>(form, "productKey").Text = "ABCD-EFGH";
                    form.DialogResult = DialogResult.OK;
                }
                else if (form is CAV3Finder.HiddenSearchForm)
                {
                    StandIns.Find<TextBox>(form, "address").Text = "127.0.0.1";
                    form.DialogResult = DialogResult.OK;
                }
                else
                {
                    // the message box: first "Connection failed.", then "Product key incorrect!"
                    form.Close();
                    // Starting the controller only after the first message box means the first
                    // attempt finds nothing on the port, while the second reaches it.
                    if (++messages == 1)
                        controller = StandIns.Controller("ACA-E5");
                }
            });
            try
            {
                // After the third QuickStart is cancelled, ShowStartupOptions returns false. The
                // driver is stopped before the asserts so it cannot act on later windows.
                Assert.False(project.ShowStartupOptions());
            }
            finally
            {
                driver.Stop();
                if (controller != null)
                    StandIns.Stop(controller);
            }

            Assert.Equal(new[] { "QuickStart", "EnterProductKey", "HiddenSearchForm", "MessageBoxForm",
                "QuickStart", "EnterProductKey", "HiddenSearchForm", "MessageBoxForm", "QuickStart" }, seen.ToArray());
            // The controller's output shows that the second attempt did read the MAC address
            // before the key was refused.
            Assert.Contains("<- R 0.13.1", controller.StandardOutput.ReadToEnd());
            Assert.False(project.IsOnline);
        }

        [Fact]
        public void SilentDeviceTakesTheProjectOffLine()
        {
            // a serial port that can't be opened leaves the project off line
            Assert.False(StandIns.StartProgram("SER", "/tmp/no-such-port").IsOnline);

            // R 0.13.1 is answered in two parts 100 ms apart: S 00:11, then :22:33:44:55 with the
            // newline. R 0.1 makes the device close the connection without a reply.
            ScriptedDevice device = new ScriptedDevice(new Dictionary<string, string>
            {
                { "R 0.13.1", "S 00:11|:22:33:44:55" },
                { "R 0.1", null }
            });
            try
            {
                ACAE5Project project = StandIns.StartProgram("ETH", "127.0.0.1");
                Assert.True(project.IsOnline);
                Assert.Same(project, project.CLI.Interface);

                // a response that comes in two reads is read whole; a device that closes takes the project off line
                project.CLI.WriteString("R 0.13.1");
                // LastResult must hold the joined value without the S prefix, so a result taken
                // from the first part alone would fail this match.
                Assert.True(StandIns.Pump(() => project.CLI.LastResult == "00:11:22:33:44:55", 5000));
                project.CLI.ExpectingClose = true;
                project.CLI.WriteString("R 0.1");
                Assert.True(StandIns.Pump(() => !project.IsOnline, 5000));

                // a new connection stops the timer of a request left unanswered on the old one
                project.CLI.TcpTimeout = 300;
                project.CLI.OpenIPConnection(false);
                project.CLI.WriteString("R 0.0");
                project.CLI.OpenIPConnection(false);
                project.IsOnline = project.IsConnected = true;
                project.CLI.ExpectingClose = true;
                // A full second, more than three timeouts, must pass with the project still on
                // line, so the old request's timer no longer acts.
                Assert.False(StandIns.Pump(() => !project.IsOnline, 1000));

                project.CLI.ExpectingClose = true;
                // On the current connection the unanswered R 0.0 does time out, taking the project
                // off line and disconnecting it.
                project.CLI.WriteString("R 0.0");
                Assert.True(StandIns.Pump(() => !project.IsOnline, 5000));
                Assert.False(project.IsConnected);
            }
            finally
            {
                device.Stop();
            }
        }

        [Fact]
        public void TunnelLookupsFindTheSessionAndNothingElse()
        {
            // The DNS script serves session ABC123. The asserts trace NS for
            // tunnels.aca-e5.example, an A record at loopback for that name server, and an SRV
            // record pointing at localhost:9620.
            Process dns = StandIns.Start("tunnel-dns/tunnel_dns.py", "ABC123");
            try
            {
                NSRecord[] ns = RVCLI.NSLookup("tunnels.aca-e5.example", IPAddress.Loopback);
                Assert.Equal("ns.tunnels.aca-e5.example", ns[0].DomainName);
                ANameRecord[] a = RVCLI.ANameLookup(ns[0].DomainName, IPAddress.Loopback);
                Assert.Equal(IPAddress.Loopback, a[0].IPAddress);
                SRVRecord[] srv = Resolver.SRVLookup("ABC123._rvcli._tcp.tunnels.aca-e5.example", a[0].IPAddress);
                Assert.Equal("localhost", srv[0].DomainName);
                Assert.Equal(9620, srv[0].Port);

                // Names outside the zone, other hosts inside it and other sessions all give empty
                // arrays rather than errors.
                Assert.Empty(RVCLI.NSLookup("other.example", IPAddress.Loopback));
                Assert.Empty(RVCLI.ANameLookup("other.tunnels.aca-e5.example", IPAddress.Loopback));
                Assert.Empty(Resolver.SRVLookup("XYZ._rvcli._tcp.tunnels.aca-e5.example", IPAddress.Loopback));
            }
            finally
            {
                StandIns.Stop(dns);
            }
            // With the DNS process stopped, a lookup also returns an empty array.
            Assert.Empty(RVCLI.ANameLookup("ns.tunnels.aca-e5.example", IPAddress.Loopback));
        }
    }
}
