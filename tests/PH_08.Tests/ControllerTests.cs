/*
 * Tests the frame rules the form relies on and the MainController calls that no screen uses, by
 * talking to a real SerialPort over a pseudo-terminal. OnLine builds a Screen, points its port at
 * a fresh Pty and opens it, then hands the Pty, the port and the screen's controller to the test
 * body; both are disposed afterwards. Receive writes a reply from the device side and waits for it
 * to arrive. The port must be open before any controller call, and a reply must be waiting in the
 * buffer before a ReceivedData_ call reads it.
 */
using System.IO.Ports;
using System.Linq;
using System.Threading;
using WindowsFormsApplication1;
using Xunit;

namespace PH_08.Tests
{
    /// <summary>The frame rules the screens rest on, and MainController's calls no screen uses.</summary>
    public class ControllerTests
    {
        [Fact]
        public void Crc16OfAKnownFrameIsLowByteFirst()
        {
            // The expected bytes are C5 then CD, in that order, after the six data bytes shown.
            Assert.Equal(new byte[] { 0xC5, 0xCD }, CRC16.ComputeChecksum(new byte[] { 1, 3, 0, 0, 0, 0x0A }));
        }

        /// <summary>Opens a port on a pseudo-terminal and lets the test play the device.</summary>
        static void OnLine(System.Action<Pty, SerialPort, MainController> test)
        {
            using (Pty pty = new Pty())
            using (Screen screen = new Screen())
            {
                screen.Port.PortName = pty.Name;
                screen.Port.Open();
                test(pty, screen.Port, screen.Controller);
            }
        }

        /// <summary>
        /// Polls up to 100 times at 10 ms, so for about one second, until the whole reply is
        /// buffered. A timeout does not fail here; the following assertion does.
        /// </summary>
        static void Receive(Pty pty, SerialPort port, byte[] reply)
        {
            pty.Write(reply);
            for (int wait = 0; wait < 100 && port.BytesToRead < reply.Length; wait++)
                Thread.Sleep(10);
        }

        [Fact]
        public void AnalogReplyGivesItsSixteenDataBytesAndTheCrcFlag()
        {
            OnLine((pty, port, controller) =>
            {
                // The 16 data bytes are 100 to 115, so a result holding the header bytes would not
                // compare equal.
                byte[] body = new byte[] { 1, 4, 16 }.Concat(Enumerable.Range(100, 16).Select(b => (byte)b)).ToArray();
                Receive(pty, port, Pty.Frame(body));
                // The result is the data bytes after the three header bytes, followed by a flag of
                // 1 when the CRC matches and 0 when it does not.
                Assert.Equal(body.Skip(3).Concat(new byte[] { 1 }), controller.ReceivedData_Analog(port));
                Receive(pty, port, Pty.Frame(body, goodCrc: false));
                Assert.Equal(body.Skip(3).Concat(new byte[] { 0 }), controller.ReceivedData_Analog(port));
            });
        }

        [Fact]
        public void WriteMultiSendsTheFirstFortyOneBytes()
        {
            OnLine((pty, port, controller) =>
            {
                // 50 bytes go in, numbered 1 to 50, but the device side must read only the first
                // 41.
                byte[] data = Enumerable.Range(1, 50).Select(b => (byte)b).ToArray();
                controller.Write_Multi(port, data);
                Assert.Equal(data.Take(41), pty.Read());
            });
        }

        [Fact]
        public void Func16RefusesAnotherFunctionCodeWithARightCrc()
        {
            OnLine((pty, port, controller) =>
            {
                // Function code 6 with a valid CRC must still return false, so the check looks at
                // the function code and not only at the CRC.
                Receive(pty, port, Pty.Frame(new byte[] { 1, 6, 0, 1, 0, 4 }));
                Assert.False(controller.ReceivedData_Func16(port));
            });
        }
    }
}
