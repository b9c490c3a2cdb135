/*
 * Builds and sends three register-write frames over the serial port from the 50 rows of channel
 * combo boxes, and greys out a row's input and output boxes while its pair box is on its first
 * entry. Each send handler reads the SelectedIndex of one column (Pair, In or Out) and lays the
 * values out as 50 two-byte registers after a fixed header with function code 0x10. It then
 * appends a CRC16 checksum, writes the frame through _mainController.Write_Type, waits half a
 * second and asks _mainController.ReceivedData_Func16 whether the reply confirms the write,
 * logging OK or False in listBox1. The three frames differ only in their starting register (5, 55
 * and 105), so the columns land in consecutive blocks of 50 registers on the device. All three
 * need port to be open; otherwise they show a message box and send nothing, while the
 * Pair*_SelectedIndexChanged handlers only change the Enabled state of the matching In and Out
 * boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form,IFormView
    {
        /// <summary>
        /// Writes the Pair column as one register per row, starting at register 5, each carrying
        /// the low byte of that row's Pair SelectedIndex. The whole body runs on the UI thread,
        /// including the 500 ms sleep, so the form does not respond for at least that long on each
        /// click.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            
            // Guards the whole send: with the port closed nothing is built and the user is only
            // told to check the serial settings and slave address.
            if (port.IsOpen)
            {
            // BitConverter.GetBytes(int) returns four bytes in machine order and only element [0]
            // is used below, which on a little-endian machine is the least significant byte. Index
            // 3 becomes 0x03, an index of 300 would become 0x2C, and an empty selection (-1)
            // becomes 0xFF.
            byte[] Mode1 = BitConverter.GetBytes(Pair1.SelectedIndex);
            byte[] Mode2 = BitConverter.GetBytes(Pair2.SelectedIndex);
            byte[] Mode3 = BitConverter.GetBytes(Pair3.SelectedIndex);
            byte[] Mode4 = BitConverter.GetBytes(Pair4.SelectedIndex);
            byte[] Mode5 = BitConverter.GetBytes(Pair5.SelectedIndex);
            byte[] Mode6 = BitConverter.GetBytes(Pair6.SelectedIndex);
            byte[] Mode7 = BitConverter.GetBytes(Pair7.SelectedIndex);
            byte[] Mode8 = BitConverter.GetBytes(Pair8.SelectedIndex);
            byte[] Mode9 = BitConverter.GetBytes(Pair9.SelectedIndex);
            byte[] Mode10 = BitConverter.GetBytes(Pair10.SelectedIndex);
            byte[] Mode11 = BitConverter.GetBytes(Pair11.SelectedIndex);
            byte[] Mode12 = BitConverter.GetBytes(Pair12.SelectedIndex);
            byte[] Mode13 = BitConverter.GetBytes(Pair13.SelectedIndex);
            byte[] Mode14 = BitConverter.GetBytes(Pair14.SelectedIndex);
            byte[] Mode15 = BitConverter.GetBytes(Pair15.SelectedIndex);
            byte[] Mode16 = BitConverter.GetBytes(Pair16.SelectedIndex);
            byte[] Mode17 = BitConverter.GetBytes(Pair17.SelectedIndex);
            byte[] Mode18 = BitConverter.GetBytes(Pair18.SelectedIndex);
            byte[] Mode19 = BitConverter.GetBytes(Pair19.SelectedIndex);
            byte[] Mode20 = BitConverter.GetBytes(Pair20.SelectedIndex);
            byte[] Mode21 = BitConverter.GetBytes(Pair21.SelectedIndex);
            byte[] Mode22 = BitConverter.GetBytes(Pair22.SelectedIndex);
            byte[] Mode23 = BitConverter.GetBytes(Pair23.SelectedIndex);
            byte[] Mode24 = BitConverter.GetBytes(Pair24.SelectedIndex);
            byte[] Mode25 = BitConverter.GetBytes(Pair25.SelectedIndex);
            byte[] Mode26 = BitConverter.GetBytes(Pair26.SelectedIndex);
            byte[] Mode27 = BitConverter.GetBytes(Pair27.SelectedIndex);
            byte[] Mode28 = BitConverter.GetBytes(Pair28.SelectedIndex);
            byte[] Mode29 = BitConverter.GetBytes(Pair29.SelectedIndex);
            byte[] Mode30 = BitConverter.GetBytes(Pair30.SelectedIndex);
            byte[] Mode31 = BitConverter.GetBytes(Pair31.SelectedIndex);
            byte[] Mode32 = BitConverter.GetBytes(Pair32.SelectedIndex);
            byte[] Mode33 = BitConverter.GetBytes(Pair33.SelectedIndex);
            byte[] Mode34 = BitConverter.GetBytes(Pair34.SelectedIndex);
            byte[] Mode35 = BitConverter.GetBytes(Pair35.SelectedIndex);
            byte[] Mode36 = BitConverter.GetBytes(Pair36.SelectedIndex);
            byte[] Mode37 = BitConverter.GetBytes(Pair37.SelectedIndex);
            byte[] Mode38 = BitConverter.GetBytes(Pair38.SelectedIndex);
            byte[] Mode39 = BitConverter.GetBytes(Pair39.SelectedIndex);
            byte[] Mode40 = BitConverter.GetBytes(Pair40.SelectedIndex);
            byte[] Mode41 = BitConverter.GetBytes(Pair41.SelectedIndex);
            byte[] Mode42 = BitConverter.GetBytes(Pair42.SelectedIndex);
            byte[] Mode43 = BitConverter.GetBytes(Pair43.SelectedIndex);
            byte[] Mode44 = BitConverter.GetBytes(Pair44.SelectedIndex);
            byte[] Mode45 = BitConverter.GetBytes(Pair45.SelectedIndex);
            byte[] Mode46 = BitConverter.GetBytes(Pair46.SelectedIndex);
            byte[] Mode47 = BitConverter.GetBytes(Pair47.SelectedIndex);
            byte[] Mode48 = BitConverter.GetBytes(Pair48.SelectedIndex);
            byte[] Mode49 = BitConverter.GetBytes(Pair49.SelectedIndex);
            byte[] Mode50 = BitConverter.GetBytes(Pair50.SelectedIndex);

            // CommandSender is used here only to hold the slave address and the checksum while the
            // frame is built; a new one is made on every click, so nothing carries over between
            // sends.
            CommandSender IDMode = new CommandSender();
            // Convert.ToByte throws if Slave_Addr cannot be represented as a value from 0 to 255,
            // so a bad address surfaces as an exception here rather than as a failed reply.
            IDMode.SlaveAddress = Convert.ToByte(Slave_Addr);
            // Header in the Modbus function 16 layout: address, function 0x10, start register as
            // two bytes with the high byte first (0x0005 = 5), register count as two bytes (0x0032
            // = 50), then a byte count (0x64 = 100 = 50 registers × 2 bytes).
            List<byte> Mode = new List<byte>();
            Mode.Add(IDMode.SlaveAddress);
            Mode.Add(0x10);
            Mode.Add(0x00);
            Mode.Add(0x05);
            Mode.Add(0x00);
            Mode.Add(0x32);
            Mode.Add(0x64);
            // This 0x00 is not part of the header but the high byte of the first register, so the
            // region below alternates the row's low byte with the high byte of the next register
            // and ends on a low byte with no trailing 0x00.
            Mode.Add(0x00);
            #region mode
            // Each register goes out as 0x00 followed by the row's byte, so the device sees a
            // value from 0 to 255 per row. There must be exactly 50 value bytes and 50 zeros to
            // match byte count 0x64; adding or removing a row means changing both the register
            // count and the byte count in the header.
            Mode.Add(Mode1[0]);
            Mode.Add(0x00);
            Mode.Add(Mode2[0]);
            Mode.Add(0x00);
            Mode.Add(Mode3[0]);
            Mode.Add(0x00);
            Mode.Add(Mode4[0]);
            Mode.Add(0x00);
            Mode.Add(Mode5[0]);
            Mode.Add(0x00);
            Mode.Add(Mode6[0]);
            Mode.Add(0x00);
            Mode.Add(Mode7[0]);
            Mode.Add(0x00);
            Mode.Add(Mode8[0]);
            Mode.Add(0x00);
            Mode.Add(Mode9[0]);
            Mode.Add(0x00);
            Mode.Add(Mode10[0]);
            Mode.Add(0x00);
            Mode.Add(Mode11[0]);
            Mode.Add(0x00);
            Mode.Add(Mode12[0]);
            Mode.Add(0x00);
            Mode.Add(Mode13[0]);
            Mode.Add(0x00);
            Mode.Add(Mode14[0]);
            Mode.Add(0x00);
            Mode.Add(Mode15[0]);
            Mode.Add(0x00);
            Mode.Add(Mode16[0]);
            Mode.Add(0x00);
            Mode.Add(Mode17[0]);
            Mode.Add(0x00);
            Mode.Add(Mode18[0]);
            Mode.Add(0x00);
            Mode.Add(Mode19[0]);
            Mode.Add(0x00);
            Mode.Add(Mode20[0]);
            Mode.Add(0x00);
            Mode.Add(Mode21[0]);
            Mode.Add(0x00);
            Mode.Add(Mode22[0]);
            Mode.Add(0x00);
            Mode.Add(Mode23[0]);
            Mode.Add(0x00);
            Mode.Add(Mode24[0]);
            Mode.Add(0x00);
            Mode.Add(Mode25[0]);
            Mode.Add(0x00);
            Mode.Add(Mode26[0]);
            Mode.Add(0x00);
            Mode.Add(Mode27[0]);
            Mode.Add(0x00);
            Mode.Add(Mode28[0]);
            Mode.Add(0x00);
            Mode.Add(Mode29[0]);
            Mode.Add(0x00);
            Mode.Add(Mode30[0]);
            Mode.Add(0x00);
            Mode.Add(Mode31[0]);
            Mode.Add(0x00);
            Mode.Add(Mode32[0]);
            Mode.Add(0x00);
            Mode.Add(Mode33[0]);
            Mode.Add(0x00);
            Mode.Add(Mode34[0]);
            Mode.Add(0x00);
            Mode.Add(Mode35[0]);
            Mode.Add(0x00);
            Mode.Add(Mode36[0]);
            Mode.Add(0x00);
            Mode.Add(Mode37[0]);
            Mode.Add(0x00);
            Mode.Add(Mode38[0]);
            Mode.Add(0x00);
            Mode.Add(Mode39[0]);
            Mode.Add(0x00);
            Mode.Add(Mode40[0]);
            Mode.Add(0x00);
            Mode.Add(Mode41[0]);
            Mode.Add(0x00);
            Mode.Add(Mode42[0]);
            Mode.Add(0x00);
            Mode.Add(Mode43[0]);
            Mode.Add(0x00);
            Mode.Add(Mode44[0]);
            Mode.Add(0x00);
            Mode.Add(Mode45[0]);
            Mode.Add(0x00);
            Mode.Add(Mode46[0]);
            Mode.Add(0x00);
            Mode.Add(Mode47[0]);
            Mode.Add(0x00);
            Mode.Add(Mode48[0]);
            Mode.Add(0x00);
            Mode.Add(Mode49[0]);
            Mode.Add(0x00);
            Mode.Add(Mode50[0]);
            #endregion
          
            // The checksum covers all 107 bytes added so far (7 header bytes plus 100 data bytes)
            // and has to be computed before its own two bytes are appended. They go in the order
            // ComputeChecksum returns them, giving a 109-byte frame.
            IDMode.CheckSum = CRC16.ComputeChecksum(Mode.ToArray());
            Mode.Add(IDMode.CheckSum[0]);
            Mode.Add(IDMode.CheckSum[1]);

            // Hands the finished frame to the controller together with the open port; the frame is
            // rebuilt from the combo boxes on each click.
            _mainController.Write_Type(port, Mode.ToArray());

            // Blocking half-second pause so the slave has time to reply before the check below
            // reads the port.
            System.Threading.Thread.Sleep(500);

            // A false result is only logged; there is no retry, and clicking the button again
            // rebuilds and resends the frame from the current selections.
            if (_mainController.ReceivedData_Func16(port))
            {
                listBox1.Items.Add("Write Config Mode >> OK");
            }
            else
            {
                // The False text covers any reply the check rejects, including none at all,
                // because ReceivedData_Func16 returns only a bool.
                listBox1.Items.Add("Write Config Mode  >> False");
            }
            }
        else
            MessageBox.Show("Error !! Please Your Check Baud Rate, Parity, Stop Bits, Slave Address");
        }

        /// <summary>
        /// Writes the In column the same way as the Pair column but starting at register 0x0037 =
        /// 55, so row 1 goes to register 55 and row 50 to register 104, directly after the Pair
        /// block 5–54. Rows whose In box is disabled are still sent with whatever index that box
        /// holds.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (port.IsOpen)
            {
           // Same low-byte conversion as the Pair column: only element [0] of each four-byte array
           // reaches the frame, and an unselected box gives 0xFF.
           byte[] Input1 = BitConverter.GetBytes(In1.SelectedIndex);
            byte[] Input2 = BitConverter.GetBytes(In2.SelectedIndex);
            byte[] Input3 = BitConverter.GetBytes(In3.SelectedIndex);
            byte[] Input4 =  BitConverter.GetBytes(In4.SelectedIndex);
            byte[] Input5 = BitConverter.GetBytes(In5.SelectedIndex);
            byte[] Input6 = BitConverter.GetBytes(In6.SelectedIndex);
            byte[] Input7 =  BitConverter.GetBytes(In7.SelectedIndex);
            byte[] Input8 = BitConverter.GetBytes(In8.SelectedIndex);
            byte[] Input9 = BitConverter.GetBytes(In9.SelectedIndex);
            byte[] Input10 = BitConverter.GetBytes(In10.SelectedIndex);
            byte[] Input11 = BitConverter.GetBytes(In11.SelectedIndex);
            byte[] Input12 = BitConverter.GetBytes(In12.SelectedIndex);
            byte[] Input13 = BitConverter.GetBytes(In13.SelectedIndex);
            byte[] Input14 = BitConverter.GetBytes(In14.SelectedIndex);
            byte[] Input15 = BitConverter.GetBytes(In15.SelectedIndex);
            byte[] Input16 = BitConverter.GetBytes(In16.SelectedIndex);
            byte[] Input17 = BitConverter.GetBytes(In17.SelectedIndex);
            byte[] Input18 = BitConverter.GetBytes(In18.SelectedIndex);
            byte[] Input19 = BitConverter.GetBytes(In19.SelectedIndex);
            byte[] Input20 = BitConverter.GetBytes(In20.SelectedIndex);
            byte[] Input21 = BitConverter.GetBytes(In21.SelectedIndex);
            byte[] Input22 = BitConverter.GetBytes(In22.SelectedIndex);
            byte[] Input23 = BitConverter.GetBytes(In23.SelectedIndex);
            byte[] Input24 = BitConverter.GetBytes(In24.SelectedIndex);
            byte[] Input25 = BitConverter.GetBytes(In25.SelectedIndex);
            byte[] Input26 = BitConverter.GetBytes(In26.SelectedIndex);
            byte[] Input27 = BitConverter.GetBytes(In27.SelectedIndex);
            byte[] Input28 = BitConverter.GetBytes(In28.SelectedIndex);
            byte[] Input29 = BitConverter.GetBytes(In29.SelectedIndex);
            byte[] Input30 = BitConverter.GetBytes(In30.SelectedIndex);
            byte[] Input31 = BitConverter.GetBytes(In31.SelectedIndex);
            byte[] Input32 = BitConverter.GetBytes(In32.SelectedIndex);
            byte[] Input33 = BitConverter.GetBytes(In33.SelectedIndex);
            byte[] Input34 = BitConverter.GetBytes(In34.SelectedIndex);
            byte[] Input35 = BitConverter.GetBytes(In35.SelectedIndex);
            byte[] Input36 = BitConverter.GetBytes(In36.SelectedIndex);
            byte[] Input37 = BitConverter.GetBytes(In37.SelectedIndex);
            byte[] Input38 = BitConverter.GetBytes(In38.SelectedIndex);
            byte[] Input39 = BitConverter.GetBytes(In39.SelectedIndex);
            byte[] Input40 = BitConverter.GetBytes(In40.SelectedIndex);
            byte[] Input41 = BitConverter.GetBytes(In41.SelectedIndex);
            byte[] Input42 = BitConverter.GetBytes(In42.SelectedIndex);
            byte[] Input43 = BitConverter.GetBytes(In43.SelectedIndex);
            byte[] Input44 = BitConverter.GetBytes(In44.SelectedIndex);
            byte[] Input45 = BitConverter.GetBytes(In45.SelectedIndex);
            byte[] Input46 = BitConverter.GetBytes(In46.SelectedIndex);
            byte[] Input47 = BitConverter.GetBytes(In47.SelectedIndex);
            byte[] Input48 = BitConverter.GetBytes(In48.SelectedIndex);
            byte[] Input49 = BitConverter.GetBytes(In49.SelectedIndex);
            byte[] Input50 = BitConverter.GetBytes(In50.SelectedIndex);
            CommandSender IDInput = new CommandSender();
            IDInput.SlaveAddress = Convert.ToByte(Slave_Addr);
            List<byte> Input = new List<byte>();
            // The address byte comes first as in the Pair frame, so all three blocks go to the
            // same slave.
            Input.Add(IDInput.SlaveAddress);
            Input.Add(0x10);
            Input.Add(0x00);
            // Only the start register differs from the Pair frame; the count 0x0032 and byte count
            // 0x64 are unchanged, so this frame is again 109 bytes once the checksum is added.
            Input.Add(0x37);
            Input.Add(0x00);
            Input.Add(0x32);
            Input.Add(0x64);
            Input.Add(0x00);
            #region Input
            // The 0x00 added just before this line is the high byte of register 55, and each later
            // 0x00 is the high byte of the next register.
            Input.Add(Input1[0]);
            Input.Add(0x00);
            Input.Add(Input2[0]);
            Input.Add(0x00);
            Input.Add(Input3[0]);
            Input.Add(0x00);
            Input.Add(Input4[0]);
            Input.Add(0x00);
            Input.Add(Input5[0]);
            Input.Add(0x00);
            Input.Add(Input6[0]);
            Input.Add(0x00);
            Input.Add(Input7[0]);
            Input.Add(0x00);
            Input.Add(Input8[0]);
            Input.Add(0x00);
            Input.Add(Input9[0]);
            Input.Add(0x00);
            Input.Add(Input10[0]);
            Input.Add(0x00);
            Input.Add(Input11[0]);
            Input.Add(0x00);
            Input.Add(Input12[0]);
            Input.Add(0x00);
            Input.Add(Input13[0]);
            Input.Add(0x00);
            Input.Add(Input14[0]);
            Input.Add(0x00);
            Input.Add(Input15[0]);
            Input.Add(0x00);
            Input.Add(Input16[0]);
            Input.Add(0x00);
            Input.Add(Input17[0]);
            Input.Add(0x00);
            Input.Add(Input18[0]);
            Input.Add(0x00);
            Input.Add(Input19[0]);
            Input.Add(0x00);
            Input.Add(Input20[0]);
            Input.Add(0x00);
            Input.Add(Input21[0]);
            Input.Add(0x00);
            Input.Add(Input22[0]);
            Input.Add(0x00);
            Input.Add(Input23[0]);
            Input.Add(0x00);
            Input.Add(Input24[0]);
            Input.Add(0x00);
            Input.Add(Input25[0]);
            Input.Add(0x00);
            Input.Add(Input26[0]);
            Input.Add(0x00);
            Input.Add(Input27[0]);
            Input.Add(0x00);
            Input.Add(Input28[0]);
            Input.Add(0x00);
            Input.Add(Input29[0]);
            Input.Add(0x00);
            Input.Add(Input30[0]);
            Input.Add(0x00);
            Input.Add(Input31[0]);
            Input.Add(0x00);
            Input.Add(Input32[0]);
            Input.Add(0x00);
            Input.Add(Input33[0]);
            Input.Add(0x00);
            Input.Add(Input34[0]);
            Input.Add(0x00);
            Input.Add(Input35[0]);
            Input.Add(0x00);
            Input.Add(Input36[0]);
            Input.Add(0x00);
            Input.Add(Input37[0]);
            Input.Add(0x00);
            Input.Add(Input38[0]);
            Input.Add(0x00);
            Input.Add(Input39[0]);
            Input.Add(0x00);
            Input.Add(Input40[0]);
            Input.Add(0x00);
            Input.Add(Input41[0]);
            Input.Add(0x00);
            Input.Add(Input42[0]);
            Input.Add(0x00);
            Input.Add(Input43[0]);
            Input.Add(0x00);
            Input.Add(Input44[0]);
            Input.Add(0x00);
            Input.Add(Input45[0]);
            Input.Add(0x00);
            Input.Add(Input46[0]);
            Input.Add(0x00);
            Input.Add(Input47[0]);
            Input.Add(0x00);
            Input.Add(Input48[0]);
            Input.Add(0x00);
            Input.Add(Input49[0]);
            Input.Add(0x00);
            Input.Add(Input50[0]);
            #endregion
            // Computed over the 107 bytes before it; the two checksum bytes are appended only
            // afterwards so they stay out of their own calculation.
            IDInput.CheckSum = CRC16.ComputeChecksum(Input.ToArray());
            Input.Add(IDInput.CheckSum[0]);
            Input.Add(IDInput.CheckSum[1]);

            _mainController.Write_Type(port, Input.ToArray());

            // Same half-second blocking wait as the Pair write before the reply is checked.
            System.Threading.Thread.Sleep(500);

            // The "Write Input ID" text in listBox1 is the only way the user can tell which of the
            // three writes an OK or False entry belongs to.
            if (_mainController.ReceivedData_Func16(port))
            {
                listBox1.Items.Add("Write Input ID >> OK");
            }
            else
            {
                listBox1.Items.Add("Write Input ID  >> False");
            }
            }
            else
                MessageBox.Show("Error !! Plase Your Check Baud Rate, Parity, Stop Bits, Slave Address");
        }

        /// <summary>
        /// Writes the Out column starting at register 0x0069 = 105, so the 50 rows occupy registers
        /// 105–154 and the three buttons together cover registers 5–154 without gaps or overlap.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (port.IsOpen)
            {
            // An Out box with no selection gives index -1 and is sent as 0xFF in its register, as
            // in the other two columns.
            byte[] Output1 = BitConverter.GetBytes(Out1.SelectedIndex);
            byte[] Output2 = BitConverter.GetBytes(Out2.SelectedIndex);
            byte[] Output3 = BitConverter.GetBytes(Out3.SelectedIndex);
            byte[] Output4 = BitConverter.GetBytes(Out4.SelectedIndex);
            byte[] Output5 = BitConverter.GetBytes(Out5.SelectedIndex);
            byte[] Output6 = BitConverter.GetBytes(Out6.SelectedIndex);
            byte[] Output7 = BitConverter.GetBytes(Out7.SelectedIndex);
            byte[] Output8 = BitConverter.GetBytes(Out8.SelectedIndex);
            byte[] Output9 = BitConverter.GetBytes(Out9.SelectedIndex);
            byte[] Output10 = BitConverter.GetBytes(Out10.SelectedIndex);
            byte[] Output11 = BitConverter.GetBytes(Out11.SelectedIndex);
            byte[] Output12 = BitConverter.GetBytes(Out12.SelectedIndex);
            byte[] Output13 = BitConverter.GetBytes(Out13.SelectedIndex);
            byte[] Output14 = BitConverter.GetBytes(Out14.SelectedIndex);
            byte[] Output15 = BitConverter.GetBytes(Out15.SelectedIndex);
            byte[] Output16 = BitConverter.GetBytes(Out16.SelectedIndex);
            byte[] Output17 = BitConverter.GetBytes(Out17.SelectedIndex);
            byte[] Output18 = BitConverter.GetBytes(Out18.SelectedIndex);
            byte[] Output19 = BitConverter.GetBytes(Out19.SelectedIndex);
            byte[] Output20 = BitConverter.GetBytes(Out20.SelectedIndex);
            byte[] Output21 = BitConverter.GetBytes(Out21.SelectedIndex);
            byte[] Output22 = BitConverter.GetBytes(Out22.SelectedIndex);
            byte[] Output23 = BitConverter.GetBytes(Out23.SelectedIndex);
            byte[] Output24 = BitConverter.GetBytes(Out24.SelectedIndex);
            byte[] Output25 = BitConverter.GetBytes(Out25.SelectedIndex);
            byte[] Output26 = BitConverter.GetBytes(Out26.SelectedIndex);
            byte[] Output27 = BitConverter.GetBytes(Out27.SelectedIndex);
            byte[] Output28 = BitConverter.GetBytes(Out28.SelectedIndex);
            byte[] Output29 = BitConverter.GetBytes(Out29.SelectedIndex);
            byte[] Output30 = BitConverter.GetBytes(Out30.SelectedIndex);
            byte[] Output31 = BitConverter.GetBytes(Out31.SelectedIndex);
            byte[] Output32 = BitConverter.GetBytes(Out32.SelectedIndex);
            byte[] Output33 = BitConverter.GetBytes(Out33.SelectedIndex);
            byte[] Output34 = BitConverter.GetBytes(Out34.SelectedIndex);
            byte[] Output35 = BitConverter.GetBytes(Out35.SelectedIndex);
            byte[] Output36 = BitConverter.GetBytes(Out36.SelectedIndex);
            byte[] Output37 = BitConverter.GetBytes(Out37.SelectedIndex);
            byte[] Output38 = BitConverter.GetBytes(Out38.SelectedIndex);
            byte[] Output39 = BitConverter.GetBytes(Out39.SelectedIndex);
            byte[] Output40 = BitConverter.GetBytes(Out40.SelectedIndex);
            byte[] Output41 = BitConverter.GetBytes(Out41.SelectedIndex);
            byte[] Output42 = BitConverter.GetBytes(Out42.SelectedIndex);
            byte[] Output43 = BitConverter.GetBytes(Out43.SelectedIndex);
            byte[] Output44 = BitConverter.GetBytes(Out44.SelectedIndex);
            byte[] Output45 = BitConverter.GetBytes(Out45.SelectedIndex);
            byte[] Output46 = BitConverter.GetBytes(Out46.SelectedIndex);
            byte[] Output47 = BitConverter.GetBytes(Out47.SelectedIndex);
            byte[] Output48 = BitConverter.GetBytes(Out48.SelectedIndex);
            byte[] Output49 = BitConverter.GetBytes(Out49.SelectedIndex);
            byte[] Output50 = BitConverter.GetBytes(Out50.SelectedIndex);

            CommandSender IDOutput = new CommandSender();
            IDOutput.SlaveAddress = Convert.ToByte(Slave_Addr);
            List<byte> Output = new List<byte>();
            Output.Add(IDOutput.SlaveAddress);
            Output.Add(0x10);
            Output.Add(0x00);
            // 0x69 is the low byte of start register 105; changing it alone would make this block
            // overlap, or leave a gap after, the In block that ends at register 104.
            Output.Add(0x69);
            Output.Add(0x00);
            Output.Add(0x32);
            Output.Add(0x64);
            Output.Add(0x00);
            #region output
            Output.Add(Output1[0]);
            Output.Add(0x00);
            Output.Add(Output2[0]);
            Output.Add(0x00);
            Output.Add(Output3[0]);
            Output.Add(0x00);
            Output.Add(Output4[0]);
            Output.Add(0x00);
            Output.Add(Output5[0]);
            Output.Add(0x00);
            Output.Add(Output6[0]);
            Output.Add(0x00);
            Output.Add(Output7[0]);
            Output.Add(0x00);
            Output.Add(Output8[0]);
            Output.Add(0x00);
            Output.Add(Output9[0]);
            Output.Add(0x00);
            Output.Add(Output10[0]);
            Output.Add(0x00);
            Output.Add(Output11[0]);
            Output.Add(0x00);
            Output.Add(Output12[0]);
            Output.Add(0x00);
            Output.Add(Output13[0]);
            Output.Add(0x00);
            Output.Add(Output14[0]);
            Output.Add(0x00);
            Output.Add(Output15[0]);
            Output.Add(0x00);
            Output.Add(Output16[0]);
            Output.Add(0x00);
            Output.Add(Output17[0]);
            Output.Add(0x00);
            Output.Add(Output18[0]);
            Output.Add(0x00);
            Output.Add(Output19[0]);
            Output.Add(0x00);
            Output.Add(Output20[0]);
            Output.Add(0x00);
            Output.Add(Output21[0]);
            Output.Add(0x00);
            Output.Add(Output22[0]);
            Output.Add(0x00);
            Output.Add(Output23[0]);
            Output.Add(0x00);
            Output.Add(Output24[0]);
            Output.Add(0x00);
            Output.Add(Output25[0]);
            Output.Add(0x00);
            Output.Add(Output26[0]);
            Output.Add(0x00);
            Output.Add(Output27[0]);
            Output.Add(0x00);
            Output.Add(Output28[0]);
            Output.Add(0x00);
            Output.Add(Output29[0]);
            Output.Add(0x00);
            Output.Add(Output30[0]);
            Output.Add(0x00);
            Output.Add(Output31[0]);
            Output.Add(0x00);
            Output.Add(Output32[0]);
            Output.Add(0x00);
            Output.Add(Output33[0]);
            Output.Add(0x00);
            Output.Add(Output34[0]);
            Output.Add(0x00);
            Output.Add(Output35[0]);
            Output.Add(0x00);
            Output.Add(Output36[0]);
            Output.Add(0x00);
            Output.Add(Output37[0]);
            Output.Add(0x00);
            Output.Add(Output38[0]);
            Output.Add(0x00);
            Output.Add(Output39[0]);
            Output.Add(0x00);
            Output.Add(Output40[0]);
            Output.Add(0x00);
            Output.Add(Output41[0]);
            Output.Add(0x00);
            Output.Add(Output42[0]);
            Output.Add(0x00);
            Output.Add(Output43[0]);
            Output.Add(0x00);
            Output.Add(Output44[0]);
            Output.Add(0x00);
            Output.Add(Output45[0]);
            Output.Add(0x00);
            Output.Add(Output46[0]);
            Output.Add(0x00);
            Output.Add(Output47[0]);
            Output.Add(0x00);
            Output.Add(Output48[0]);
            Output.Add(0x00);
            Output.Add(Output49[0]);
            Output.Add(0x00);
            Output.Add(Output50[0]);
            #endregion

            // As in the other two writes, the CRC is taken from a fresh array of the frame so far,
            // and its two bytes then close the frame.
            IDOutput.CheckSum = CRC16.ComputeChecksum(Output.ToArray());
            Output.Add(IDOutput.CheckSum[0]);
            Output.Add(IDOutput.CheckSum[1]);

            _mainController.Write_Type(port, Output.ToArray());

            System.Threading.Thread.Sleep(500);

            // Success or failure is shown only in listBox1; no field or control on the form
            // changes either way.
            if (_mainController.ReceivedData_Func16(port))
            {
                listBox1.Items.Add("Write Output ID >> OK");
            }
            else
            {
                listBox1.Items.Add("Write Output ID >> False");
            }
        }
        else
            MessageBox.Show("Error !! Please Your Check Baud Rate, Parity, Stop Bits, Slave Address");
        }

        /// <summary>
        /// Disables In1 and Out1 while Pair1 is on its first entry and enables them for any other
        /// index. Only index 0 disables: a cleared selection (-1) goes to the else branch and
        /// enables both boxes. Enabled only controls whether the user can change the boxes;
        /// button4_Click and button6_Click still send their current SelectedIndex.
        /// </summary>
        private void Pair1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair1.SelectedIndex == 0)
            {
                In1.Enabled = false;
                Out1.Enabled = false;
            }
            else
            {
                In1.Enabled = true;
                Out1.Enabled = true;
            }
        }

        /// <summary>
        /// Row 2: Pair2, In2 and Out2 map to registers 6, 56 and 106 in the three writes, since row
        /// n goes to 4+n, 54+n and 104+n.
        /// </summary>
        private void Pair2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair2.SelectedIndex == 0)
            {
                In2.Enabled = false;
                Out2.Enabled = false;
            }
            else
            {
                In2.Enabled = true;
                Out2.Enabled = true;
            }
        }

        private void Pair3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair3.SelectedIndex == 0)
            {
                In3.Enabled = false;
                Out3.Enabled = false;
            }
            else
            {
                In3.Enabled = true;
                Out3.Enabled = true;
            }
        }

        private void Pair4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair4.SelectedIndex == 0)
            {
                In4.Enabled = false;
                Out4.Enabled = false;
            }
            else
            {
                In4.Enabled = true;
                Out4.Enabled = true;
            }
        }

        /// <summary>
        /// Row 5 by the same rule: registers 9, 59 and 109.
        /// </summary>
        private void Pair5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair5.SelectedIndex == 0)
            {
                In5.Enabled = false;
                Out5.Enabled = false;
            }
            else
            {
                In5.Enabled = true;
                Out5.Enabled = true;
            }
        }

        private void Pair6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair6.SelectedIndex == 0)
            {
                In6.Enabled = false;
                Out6.Enabled = false;
            }
            else
            {
                In6.Enabled = true;
                Out6.Enabled = true;
            }
        }

        private void Pair7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair7.SelectedIndex == 0)
            {
                In7.Enabled = false;
                Out7.Enabled = false;
            }
            else
            {
                In7.Enabled = true;
                Out7.Enabled = true;
            }
        }

        private void Pair8_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair8.SelectedIndex == 0)
            {
                In8.Enabled = false;
                Out8.Enabled = false;
            }
            else
            {
                In8.Enabled = true;
                Out8.Enabled = true;
            }
        }

        private void Pair9_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair9.SelectedIndex == 0)
            {
                In9.Enabled = false;
                Out9.Enabled = false;
            }
            else
            {
                In9.Enabled = true;
                Out9.Enabled = true;
            }
        }

        /// <summary>
        /// Row 10: registers 14, 64 and 114.
        /// </summary>
        private void Pair10_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair10.SelectedIndex == 0)
            {
                In10.Enabled = false;
                Out10.Enabled = false;
            }
            else
            {
                In10.Enabled = true;
                Out10.Enabled = true;
            }
        }

        private void Pair11_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair11.SelectedIndex == 0)
            {
                In11.Enabled = false;
                Out11.Enabled = false;
            }
            else
            {
                In11.Enabled = true;
                Out11.Enabled = true;
            }
        }

        private void Pair12_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair12.SelectedIndex == 0)
            {
                In12.Enabled = false;
                Out12.Enabled = false;
            }
            else
            {
                In12.Enabled = true;
                Out12.Enabled = true;
            }
        }

        private void Pair13_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair13.SelectedIndex == 0)
            {
                In13.Enabled = false;
                Out13.Enabled = false;
            }
            else
            {
                In13.Enabled = true;
                Out13.Enabled = true;
            }
        }

        /// <summary>
        /// Row 14: registers 18, 68 and 118.
        /// </summary>
        private void Pair14_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair14.SelectedIndex == 0)
            {
                In14.Enabled = false;
                Out14.Enabled = false;
            }
            else
            {
                In14.Enabled = true;
                Out14.Enabled = true;
            }
        }

        private void Pair15_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair15.SelectedIndex == 0)
            {
                In15.Enabled = false;
                Out15.Enabled = false;
            }
            else
            {
                In15.Enabled = true;
                Out15.Enabled = true;
            }
        }

        private void Pair16_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair16.SelectedIndex == 0)
            {
                In16.Enabled = false;
                Out16.Enabled = false;
            }
            else
            {
                In16.Enabled = true;
                Out16.Enabled = true;
            }
        }

        /// <summary>
        /// Row 17: registers 21, 71 and 121.
        /// </summary>
        private void Pair17_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair17.SelectedIndex == 0)
            {
                In17.Enabled = false;
                Out17.Enabled = false;
            }
            else
            {
                In17.Enabled = true;
                Out17.Enabled = true;
            }
        }

        private void Pair18_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair18.SelectedIndex == 0)
            {
                In18.Enabled = false;
                Out18.Enabled = false;
            }
            else
            {
                In18.Enabled = true;
                Out18.Enabled = true;
            }
        }

        private void Pair19_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair19.SelectedIndex == 0)
            {
                In19.Enabled = false;
                Out19.Enabled = false;
            }
            else
            {
                In19.Enabled = true;
                Out19.Enabled = true;
            }
        }

        private void Pair20_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair20.SelectedIndex == 0)
            {
                In20.Enabled = false;
                Out20.Enabled = false;
            }
            else
            {
                In20.Enabled = true;
                Out20.Enabled = true;
            }
        }

        private void Pair21_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair21.SelectedIndex == 0)
            {
                In21.Enabled = false;
                Out21.Enabled = false;
            }
            else
            {
                In21.Enabled = true;
                Out21.Enabled = true;
            }
        }

        /// <summary>
        /// Row 22: registers 26, 76 and 126. Each row has its own handler with the same index-0
        /// rule, so a change to that rule has to be repeated in every one of them.
        /// </summary>
        private void Pair22_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Pair22.SelectedIndex == 0)
            {
                In22.Enabled = false;
                Out22.Enabled = false;
            }
            else
            {
                In22.Enabled = true;
                Out22.Enabled = true;
            }
        }

    }
}
