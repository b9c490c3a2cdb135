using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PH_08.Tests
{
    /// <summary>
    /// The window as Program.Main joins it: a Form1 with its MainController, shown. Buttons are
    /// clicked as a user would, and every MessageBox a click shows is closed, its text kept.
    /// </summary>
    sealed class Screen : IDisposable
    {
        public readonly Form1 Form = new Form1();
        public readonly MainController Controller;
        public readonly List<string> Messages = new List<string>();

        public Screen()
        {
            Controller = new MainController(Form);
            Form.Show();
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public ComboBox Box(string field) { return Get<ComboBox>(field); }

        public SerialPort Port { get { return Get<SerialPort>("port"); } }

        public string[] Lines { get { return Get<ListBox>("listBox1").Items.Cast<object>().Select(line => line.ToString()).ToArray(); } }

        /// <summary>Picks the item with this text, or clears the choice for "".</summary>
        public void Choose(string field, string text)
        {
            Box(field).SelectedIndex = Box(field).Items.IndexOf(text);
        }

        public void Click(string button)
        {
            Button target = Get<Button>(button);
            if (target.Parent is TabPage)
                Get<TabControl>("tabControl1").SelectedTab = (TabPage)target.Parent;
            Timer closer = new Timer { Interval = 50 };
            closer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.Close();
                }
            };
            closer.Start();
            try { target.PerformClick(); }
            finally { closer.Dispose(); }
        }

        public void Connect(string port, string baud = "9600", string parity = "None", string stopBits = "1", string address = "1")
        {
            Box("comboBox1").Text = port;
            Choose("comboBox2", baud);
            Choose("comboBox3", parity);
            Choose("comboBox4", stopBits);
            Choose("comboBox11", address);
            Click("button1");
        }

        public void Dispose()
        {
            Port.Close();
            Form.Dispose();
        }
    }

    /// <summary>The stand-in device of stubs/, started on a link of its own.</summary>
    sealed class Device : IDisposable
    {
        public readonly string Port = "/dev/ttyUSB_ph08_test";
        readonly Process process;

        public Device()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "device.py")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            process = Process.Start(new ProcessStartInfo("python3", Path.Combine(root, "stubs", "device.py") + " " + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            Assert.StartsWith("device", process.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            File.Delete(Port);
        }
    }

    /// <summary>
    /// A pseudo-terminal of the test's own, in raw mode, for replies the stand-in device never
    /// sends: the test reads what the program wrote on the other end and answers as it likes.
    /// </summary>
    sealed class Pty : IDisposable
    {
        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int Fd; public short Events; public short Revents; }

        [DllImport("libc")] static extern int openpty(out int master, out int slave, StringBuilder name, IntPtr termp, IntPtr winp);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] static extern int poll(PollFd[] fds, int count, int timeout);
        [DllImport("libc")] static extern int read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern int write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern int close(int fd);

        public readonly string Name;
        readonly int master, slave;

        public Pty()
        {
            StringBuilder name = new StringBuilder(64);
            Assert.Equal(0, openpty(out master, out slave, name, IntPtr.Zero, IntPtr.Zero));
            Name = name.ToString();
            byte[] termios = new byte[128];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
        }

        /// <summary>What the program wrote, once no byte has come for 200 ms (5 s for the first).</summary>
        public byte[] Read()
        {
            List<byte> data = new List<byte>();
            byte[] buffer = new byte[512];
            while (poll(new[] { new PollFd { Fd = master, Events = 1 } }, 1, data.Count == 0 ? 5000 : 200) > 0)
                data.AddRange(buffer.Take(read(master, buffer, (IntPtr)buffer.Length)));
            return data.ToArray();
        }

        public void Write(byte[] data)
        {
            write(master, data, (IntPtr)data.Length);
        }

        /// <summary>Answers the next request with reply, while the handler that sent it waits.</summary>
        public Task Answer(byte[] reply)
        {
            return Task.Run(() => { Read(); Write(reply); });
        }

        /// <summary>A frame with its CRC appended, or with that CRC spoiled.</summary>
        public static byte[] Frame(byte[] body, bool goodCrc = true)
        {
            byte[] crc = CRC16.ComputeChecksum(body);
            if (!goodCrc)
                crc[0] ^= 0xFF;
            return body.Concat(crc).ToArray();
        }

        public void Dispose()
        {
            close(master);
            close(slave);
        }
    }
}
