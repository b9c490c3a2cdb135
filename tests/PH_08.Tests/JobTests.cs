/*
 * Drives Form1 through the Screen helper and checks what a user sees: the lists filled at start,
 * connecting and disconnecting, writing the config, and writing each kind of channel. Device plays
 * a device that remembers what it is written, so a second Screen on the same Device can read back
 * what the first wrote. Pty is used instead where the test needs one scripted reply, such as a
 * spoiled CRC or a value the form cannot show. Screen collects log lines in Lines and message
 * boxes in Messages, and the tests compare both, in order.
 */
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PH_08.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Channel numbers as text, used to build the selector names Pair1 to Out50 that the form
        /// looks up by name.
        /// </summary>
        static readonly string[] Channels = Enumerable.Range(1, 50).Select(n => n.ToString()).ToArray();

        [Fact]
        public void StartShowsTheFourTabsAndFilledLists()
        {
            using (Screen screen = new Screen())
            {
                // The tabs must keep this order.
                Assert.Equal(new[] { "Config", "Pairing Mode", "Input ID", "Output ID" },
                    screen.Get<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(page => page.Text));
                string[] bauds = { "2400", "4800", "9600", "19200", "38400", "57600" };
                foreach (string field in new[] { "comboBox2", "comboBox7" })
                    Assert.Equal(bauds, screen.Box(field).Items.Cast<string>());
                foreach (string field in new[] { "comboBox3", "comboBox8" })
                    Assert.Equal(new[] { "None", "Even", "Odd" }, screen.Box(field).Items.Cast<string>());
                foreach (string field in new[] { "comboBox4", "comboBox9" })
                    Assert.Equal(new[] { "1", "2" }, screen.Box(field).Items.Cast<string>());
                // The slave address list runs from 1 to 247, so index 0 is address 1.
                Assert.Equal(Enumerable.Range(1, 247).Select(n => n.ToString()), screen.Box("comboBox11").Items.Cast<string>());
                string[] bytes = Enumerable.Range(0, 256).Select(n => n.ToString()).ToArray();
                foreach (string n in Channels)
                {
                    // In pairing lists, "None" takes the place of "0", so the index still equals
                    // the byte value, as it does in the ID lists.
                    Assert.Equal(new[] { "None" }.Concat(bytes.Skip(1)), screen.Box("Pair" + n).Items.Cast<string>());
                    Assert.Equal(bytes, screen.Box("In" + n).Items.Cast<string>());
                    Assert.Equal(bytes, screen.Box("Out" + n).Items.Cast<string>());
                }
                // Expects the port list to match GetPortNames when the screen is created.
                Assert.Equal(SerialPort.GetPortNames(), screen.Box("comboBox1").Items.Cast<string>());
            }
        }

        [Fact]
        public void RefreshListsAPortThatAppearedLater()
        {
            // The Device is created after the Screen, so its port can only appear through Refresh
            // (button2).
            using (Screen screen = new Screen())
            using (Device device = new Device())
            {
                Assert.DoesNotContain(device.Port, screen.Box("comboBox1").Items.Cast<string>());
                screen.Click("button2");
                Assert.Contains(device.Port, screen.Box("comboBox1").Items.Cast<string>());
            }
        }

        [Fact]
        public void ConnectReadsTheDeviceAndLocksTheConnection()
        {
            using (Device device = new Device())
            using (Screen screen = new Screen())
            {
                screen.Connect(device.Port);
                // The three log lines in this order show the port opened, the device answered, and
                // its values were read.
                Assert.Equal(new[] { "Open COM PORT >> OK", "Connected is OK", "Read Value >> OK" }, screen.Lines);
                Assert.Equal("1000", screen.Get<TextBox>("textBox1").Text);
                // Device defaults are a timeout of 1000 and 9600, None, 1; each channel selector
                // comes back at index 0.
                Assert.Equal(new[] { "9600", "None", "1" }, new[] { "comboBox7", "comboBox8", "comboBox9" }.Select(field => screen.Box(field).Text));
                foreach (string n in Channels)
                {
                    Assert.Equal(new[] { 0, 0, 0 }, new[] { "Pair", "In", "Out" }.Select(kind => screen.Box(kind + n).SelectedIndex));
                    // Pairing index 0 is "None", so the channel's input and output IDs stay
                    // disabled.
                    Assert.False(screen.Box("In" + n).Enabled || screen.Box("Out" + n).Enabled);
                }
                Assert.True(screen.Port.IsOpen);
                // While connected, the connection fields and Connect are locked; Disconnect
                // unlocks them.
                Assert.All(new[] { "comboBox1", "comboBox2", "comboBox3", "comboBox4", "comboBox11" }, field => Assert.False(screen.Box(field).Enabled));
                Assert.False(screen.Get<Button>("button1").Enabled);
                Assert.Empty(screen.Messages);
            }
        }

        [Fact]
        public void ConnectAsksForEachEmptyFieldAndOpensNothing()
        {
            using (Screen screen = new Screen())
            {
                // All five fields are empty, and every one gets its own message in field order, so
                // the checks go on past the first missing field.
                screen.Connect("", "", "", "", "");
                Assert.Equal(new[] { "Please Enter COM PORT", "Please Enter Baud Rate", "Please Enter Parity", "Please Enter Stop Bits", "Please Enter Slave Address" }, screen.Messages);
                Assert.False(screen.Port.IsOpen);
                // No log line means nothing was tried on the port.
                Assert.Empty(screen.Lines);
            }
        }

        [Fact]
        public void ConnectReportsAPortThatCannotBeOpened()
        {
            using (Screen screen = new Screen())
            {
                // A port path that does not exist must be reported both in the log and in a
                // message box, and Connect stays enabled for another try.
                screen.Connect("/dev/ttyUSB_ph08_missing");
                Assert.Equal(new[] { "Connected Flase!! Check COM PORT" }, screen.Lines);
                Assert.Equal(new[] { "Connected Flase!! Check COM PORT" }, screen.Messages);
                Assert.True(screen.Get<Button>("button1").Enabled);
            }
        }

        /// <summary>
        /// A reply with a spoiled CRC is refused by the check, and one with a parity of 7, which
        /// the form cannot show, fails while the form is filled; either way the port is closed.
        /// </summary>
        [Theory]
        [InlineData(false, 0, new[] { "Open COM PORT >> OK", "Connected is Flase" }, "Please Check Baud Rate, Parity, Stop Bits, Slave Address")]
        [InlineData(true, 7, new[] { "Open COM PORT >> OK", "Connected is OK", "Read Value >> OK", "Connected Flase!! Check COM PORT" }, "Connected Flase!! Check COM PORT")]
        public void ConnectRefusesABadReplyAndClosesThePort(bool goodCrc, byte parity, string[] lines, string message)
        {
            using (Pty pty = new Pty())
            using (Screen screen = new Screen())
            {
                byte[] body = new byte[311];
                // Only the address, function code, the byte after them and the parity byte are
                // set; all other bytes stay zero.
                body[0] = 1; body[1] = 3; body[2] = 0x34; body[8] = parity;
                // The scripted reply from the pseudo-terminal stands in for the device.
                pty.Answer(Pty.Frame(body, goodCrc));
                screen.Connect(pty.Name);
                // With parity 7 the log shows the read as OK before the failure, so the failure
                // comes while the form is being filled.
                Assert.Equal(lines, screen.Lines);
                Assert.Equal(new[] { message }, screen.Messages);
                Assert.False(screen.Port.IsOpen);
                Assert.True(screen.Get<Button>("button1").Enabled);
            }
        }

        [Fact]
        public void DisconnectClosesThePortAndUnlocksTheConnection()
        {
            using (Device device = new Device())
            using (Screen screen = new Screen())
            {
                screen.Connect(device.Port);
                screen.Click("button3");
                Assert.False(screen.Port.IsOpen);
                // The log shows "Disconnect" as its last line.
                Assert.Equal("Disconnect", screen.Lines.Last());
                Assert.All(new[] { "comboBox1", "comboBox2", "comboBox3", "comboBox4", "comboBox11" }, field => Assert.True(screen.Box(field).Enabled));
                Assert.True(screen.Get<Button>("button1").Enabled);
            }
        }

        [Fact]
        public void WriteConfigChangesTheLineAndTheDeviceAnswersOnTheNewOne()
        {
            using (Device device = new Device())
            {
                using (Screen screen = new Screen())
                {
                    // Connects at the device defaults before changing the settings.
                    screen.Connect(device.Port);
                    screen.Get<TextBox>("textBox1").Text = "1500";
                    screen.Choose("comboBox7", "38400");
                    screen.Choose("comboBox8", "Even");
                    screen.Choose("comboBox9", "2");
                    screen.Click("button7");
                    Assert.Equal("Write Value Config >> OK", screen.Lines.Last());
                    Assert.Equal(new[] { "Please Please Your Change Baud Rate,Parity,Stop Bits and Reconnect" }, screen.Messages);
                    // After a config write the port is closed and the connection unlocked, so the
                    // user has to reconnect with the new line settings.
                    Assert.False(screen.Port.IsOpen);
                    Assert.True(screen.Box("comboBox2").Enabled && screen.Get<Button>("button1").Enabled);
                }
                using (Screen screen = new Screen())
                {
                    // The same Device is reached again with the new baud rate, parity and stop
                    // bits; the read only succeeds if the device switched to them.
                    screen.Connect(device.Port, "38400", "Even", "2");
                    Assert.Equal("Read Value >> OK", screen.Lines.Last());
                    Assert.Equal("1500", screen.Get<TextBox>("textBox1").Text);
                    Assert.Equal(new[] { "38400", "Even", "2" }, new[] { "comboBox7", "comboBox8", "comboBox9" }.Select(field => screen.Box(field).Text));
                }
            }
        }

        [Fact]
        public void WriteConfigRefusesABadTimeoutAndAClosedPort()
        {
            using (Screen screen = new Screen())
            {
                // "soon" is not a number, so it fails the timeout check before anything is sent.
                screen.Get<TextBox>("textBox1").Text = "soon";
                screen.Click("button7");
                screen.Get<TextBox>("textBox1").Text = "1000";
                // 1000 is a valid timeout, but with no connection the write fails at the port.
                screen.Click("button7");
                // The timeout message comes first, so the timeout is checked before the port is
                // used.
                Assert.Equal(new[] { "Enter Master Timeout 0 - 65535", "Error !! Please Your Check Baud Rate, Parity, Stop Bits, Slave Address" }, screen.Messages);
                Assert.Empty(screen.Lines);
            }
        }

        /// <summary>
        /// Sets every channel of one kind, writes them with the tab's button, and reads them back
        /// through a new window on the same device.
        /// </summary>
        static void WriteChannels(string kind, string button, string done)
        {
            using (Device device = new Device())
            {
                using (Screen screen = new Screen())
                {
                    screen.Connect(device.Port);
                    foreach (string n in Channels)
                        screen.Box(kind + n).SelectedIndex = 205 + int.Parse(n);
                    screen.Click(button);
                    Assert.Equal(done, screen.Lines.Last());
                }
                // A new Screen on the same Device proves the values were written to the device and
                // not just kept in the form.
                using (Screen screen = new Screen())
                {
                    screen.Connect(device.Port);
                    foreach (string n in Channels)
                        Assert.Equal(205 + int.Parse(n), screen.Box(kind + n).SelectedIndex);
                    // After the pairing modes are read back as non-zero, the first and last
                    // channels' ID selectors must be enabled.
                    if (kind == "Pair")
                        Assert.True(screen.Box("In1").Enabled && screen.Box("Out50").Enabled);
                }
            }
        }

        [Fact]
        public void WritePairingModes() { WriteChannels("Pair", "button5", "Write Config Mode >> OK"); }

        [Fact]
        public void WriteInputIds() { WriteChannels("In", "button4", "Write Input ID >> OK"); }

        [Fact]
        public void WriteOutputIds() { WriteChannels("Out", "button6", "Write Output ID >> OK"); }

        [Fact]
        public void AWriteWhoseAcknowledgementFailsItsCrcIsReportedFalse()
        {
            using (Pty pty = new Pty())
            using (Screen screen = new Screen())
            {
                screen.Port.PortName = pty.Name;
                // The port is opened directly, without Connect, so the scripted reply answers the
                // write and the log holds only its result.
                screen.Port.Open();
                // The acknowledgement carries a spoiled CRC, so the write is logged as false.
                pty.Answer(Pty.Frame(new byte[] { 0, 0x10, 0, 5, 0, 0x32 }, goodCrc: false));
                screen.Click("button5");
                // The expected text has two spaces before ">>".
                Assert.Equal(new[] { "Write Config Mode  >> False" }, screen.Lines);
            }
        }

        [Fact]
        public void ChoosingNoPairingDisablesTheChannelsIds()
        {
            using (Screen screen = new Screen())
            {
                // Channel 30 lies in the third column, so this checks that the handler wiring
                // covers more than the first column.
                foreach (string n in new[] { "1", "30" })
                {
                    screen.Choose("Pair" + n, "None");
                    Assert.False(screen.Box("In" + n).Enabled || screen.Box("Out" + n).Enabled);
                    // Any mode other than "None" enables the channel's IDs again.
                    screen.Choose("Pair" + n, "7");
                    Assert.True(screen.Box("In" + n).Enabled && screen.Box("Out" + n).Enabled);
                }
            }
        }
    }
}
