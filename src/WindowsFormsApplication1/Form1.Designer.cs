using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Form1
    {
        /// <summary>
        /// Creates the connection area, the four tabs and their lists, and wires the handlers. The
        /// handlers read list indexes and texts, so the items keep the order given here.
        /// </summary>
        private void InitializeComponent()
        {
            object[] bauds = { "2400", "4800", "9600", "19200", "38400", "57600" };
            object[] parities = { "None", "Even", "Odd" };
            object[] stopBits = { "1", "2" };
            object[] addresses = new object[247];
            for (int address = 1; address <= 247; address++)
                addresses[address - 1] = address.ToString();
            // A channel's register byte is its list index, so every byte value has an item.
            object[] ids = new object[256];
            for (int value = 0; value < 256; value++)
                ids[value] = value.ToString();
            object[] modes = (object[])ids.Clone();
            modes[0] = "None";

            Text = "PH_08";
            ClientSize = new Size(780, 520);

            // Connection area, outside the tabs.
            comboBox1 = Field(this, "COM Port", new ComboBox(), 10, 10, 90);
            comboBox2 = Field(this, "Baud Rate", List(bauds), 10, 40, 90);
            comboBox3 = Field(this, "Parity", List(parities), 10, 70, 90);
            comboBox4 = Field(this, "Stop Bits", List(stopBits), 240, 10, 90);
            comboBox11 = Field(this, "Slave Address", List(addresses), 240, 40, 90);
            button1 = NewButton(this, "Connect", 470, 10, button1_Click_1);
            button2 = NewButton(this, "Refresh", 470, 40, button2_Click);
            button3 = NewButton(this, "Disconnect", 470, 70, button3_Click);
            listBox1 = new ListBox { Location = new Point(560, 10), Size = new Size(210, 95) };
            Controls.Add(listBox1);

            tabControl1 = new TabControl { Location = new Point(10, 115), Size = new Size(760, 395) };
            Config = new TabPage("Config");
            tabPage2 = new TabPage("Pairing Mode");
            tabPage3 = new TabPage("Input ID");
            tabPage4 = new TabPage("Output ID");
            tabControl1.TabPages.AddRange(new[] { Config, tabPage2, tabPage3, tabPage4 });
            Controls.Add(tabControl1);

            textBox1 = Field(Config, "Master Timeout", new TextBox(), 10, 10, 100);
            comboBox7 = Field(Config, "Baud Rate", List(bauds), 10, 40, 100);
            comboBox8 = Field(Config, "Parity", List(parities), 10, 70, 100);
            comboBox9 = Field(Config, "Stop Bits", List(stopBits), 10, 100, 100);
            button7 = NewButton(Config, "Write Config", 110, 140, button7_Click);

            // Channel N stands at the same place on each channel tab: five columns of ten. The
            // selectors are found by the number in their names.
            TabPage[] pages = { tabPage2, tabPage3, tabPage4 };
            string[] prefixes = { "Pair", "In", "Out" };
            for (int page = 0; page < pages.Length; page++)
            {
                for (int n = 1; n <= 50; n++)
                {
                    ComboBox box = Field(pages[page], n.ToString(), List(page == 0 ? modes : ids),
                        10 + (n - 1) / 10 * 148, 10 + (n - 1) % 10 * 30, 28);
                    box.Width = 100;
                    typeof(Form1).GetField(prefixes[page] + n, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, box);
                    if (page == 0)
                        box.SelectedIndexChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), this, "Pair" + n + "_SelectedIndexChanged");
                }
            }
            button5 = NewButton(tabPage2, "Write", 10, 320, button5_Click);
            button4 = NewButton(tabPage3, "Write", 10, 320, button4_Click);
            button6 = NewButton(tabPage4, "Write", 10, 320, button6_Click);
        }

        /// <summary>Places a field on its parent with a label before it that names it.</summary>
        private static T Field<T>(Control parent, string caption, T field, int x, int y, int captionWidth) where T : Control
        {
            parent.Controls.Add(new Label { Text = caption, Location = new Point(x, y + 3), Size = new Size(captionWidth, 20) });
            field.Location = new Point(x + captionWidth, y);
            parent.Controls.Add(field);
            return field;
        }

        private static ComboBox List(object[] items)
        {
            ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            box.Items.AddRange(items);
            return box;
        }

        private static Button NewButton(Control parent, string text, int x, int y, EventHandler click)
        {
            Button button = new Button { Text = text, Location = new Point(x, y), Size = new Size(80, 25) };
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }
    }
}
