/*
 * Connects a Windows Forms window to a device over a serial port and reads or writes the device's
 * settings with Modbus frames. The port list fills the COM combo box, and the connect handler
 * copies the chosen settings onto one shared SerialPort. ConnectPort then sends a read request,
 * waits, and loads the reply's bytes into the form's combo boxes and text box. The write handler
 * packs the timeout and serial settings into a write frame for the same device address. Connect,
 * disconnect and write all use the same port field and the Slave_Addr text saved at connect time,
 * and rely on a controller set through SetController.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using System.Text;




namespace WindowsFormsApplication1
{
	public partial class Form1 : Form,IFormView
	{
		/// <summary>
		/// Stores the controller that sends and receives frames. ConnectPort and button7_Click call
		/// it, so it must be set before either runs; if it is null, their catch blocks handle the
		/// resulting exception.
		/// </summary>
		public void SetController(MainController mainController){  
			_mainController = mainController;  
		} 
		/// <summary>
		/// Designer container for components. It stays null unless designer code assigns it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private byte[] result = new byte[8];
		/// <summary>
		/// The one serial port used by connect, disconnect and write. It is reused across
		/// reconnects, so settings from a previous connect stay on it until they are overwritten.
		/// </summary>
		private SerialPort port = new SerialPort();

		/// <summary>
		/// Fills the port list at startup so a COM name is already chosen when the window appears.
		/// </summary>
		public Form1()
		{
			InitializeComponent();
			GetPorts();
		}


		
		/// <summary>
		/// Rebuilds the COM combo box from the ports the system reports. It runs at startup and
		/// again on Refresh.
		/// </summary>
		private void GetPorts()
		{
			comboBox1.Items.Clear();
			
			// With no ports, the combo box is left empty and its text is not changed.
			string[] portNames=null;
			
			// Starts at -1 because the loop increments it before the first read, so the first name
			// read is at index 0.
			int devices=(-1);
			
			// index is still null while the loop runs, so the name comparison never matches a port
			// name. The loop therefore stops only after adding the last name.
			string index = null;
			
			
			portNames = SerialPort.GetPortNames();
			if(portNames.Length>0)
			{
				do
				{
					devices++;
					comboBox1.Items.Add(portNames[devices]);
				}
				while(!(portNames[devices] == index || (devices == portNames.GetUpperBound(0))));
				// Sorting happens after the items are added, so the list shows names in the order
				// the system returned them. The default text, however, is the first name in sorted
				// order. For example, {"COM3","COM1"} lists COM3 then COM1 but preselects COM1.
				Array.Sort(portNames);
				if ((devices == portNames.GetUpperBound(0)))
				{
					index = portNames[0];
				}
				comboBox1.Text = portNames[0];
			}
			
		}
		
		/// <summary>
		/// Connect button handler. It reads the five connection fields, copies each valid one onto
		/// the port, and connects only when all five are non-empty.
		/// </summary>
		private void button1_Click_1(object sender, EventArgs e)
		{
			string portName = comboBox1.Text;
			string baudRate = comboBox2.Text;
			string parity = comboBox3.Text;
			string stopBits = comboBox4.Text;
			// Slave_Addr is kept on the form and used again later by ConnectPort and the write
			// handler, so the address shown at connect time is the one both use.
			Slave_Addr = comboBox11.Text;
			
			// Each empty field shows its own message box, so one click can raise several.
			// Non-empty fields are still applied to the port even when another field is missing.
			if(portName == "")
            {
            	MessageBox.Show("Please Enter COM PORT");
            }
            else
            {
            	port.PortName= comboBox1.Text;
            }
            if(baudRate == "")
            {
            	MessageBox.Show("Please Enter Baud Rate");
            }
            else
            {
            	// Convert.ToInt32 throws for non-numeric text. That happens here in the click
            	// handler, before ConnectPort and its catch are reached.
            	port.BaudRate = Convert.ToInt32(baudRate);
            }
            // Parity text other than None, Even or Odd is not empty, so the connect still goes
            // ahead. In that case the port keeps whatever parity it already had.
            if(parity == "")
            {
            	MessageBox.Show("Please Enter Parity");
            }
            else if(parity == "None")
            {
            	port.Parity = Parity.None;
            }
            else if(parity == "Even")
            {
            	port.Parity = Parity.Even;
            }
            else if(parity == "Odd")
            {
            	port.Parity = Parity.Odd;
            }
            // Stop-bit text other than "1" or "2" also passes the empty check and leaves the
            // port's previous stop bits in place.
            if(stopBits == "")
            {
            	MessageBox.Show("Please Enter Stop Bits");
            }
            else if(stopBits == "1")
            {
            	port.StopBits = StopBits.One;
            }
            else if(stopBits == "2")
            {
            	port.StopBits = StopBits.Two;
            }
            if(Slave_Addr == "")
            {
            	MessageBox.Show("Please Enter Slave Address");
            }
            
            if(portName != "" && baudRate != "" && parity != "" && stopBits != "" &&  Slave_Addr != "")
            {
            	// Data bits are fixed at 8 and are set only on the path that actually connects.
            	port.DataBits = 8;
            	
            	ConnectPort();
            }
            
		}
		
		
		/// <summary>
		/// Opens the port, reads the device's whole configuration block in one request and fills
		/// the form from it. Any exception from opening, the exchange or the form updates ends in
		/// the catch below, which reports a COM port problem whatever the actual cause was and closes
		/// the port.
		/// </summary>
		private void ConnectPort()
		{

			// Everything below shares this one catch. That includes bad slave address text, a
			// reply that is too short, and an index a combo box rejects.
			try
			{
				// SerialPort.Open throws if the port is already open or cannot be opened. Either
				// way the catch reports it as a COM port failure.
				port.Open();
				
				if(port.IsOpen)
				{
					listBox1.Items.Clear();
					listBox1.Items.Add("Open COM PORT >> OK");
					
					// Holds the address, checksum and reply bytes for this one exchange.
					CommandSender backdata = new CommandSender();
					
					// Convert.ToByte throws for text outside 0 to 255 or text that is not a
					// number. That exception lands in the catch below.
					backdata.SlaveAddress = Convert.ToByte(Slave_Addr);
					
					List<byte> Data_Temp= new List<byte>();
				    
				    // Modbus read request: address, function 0x03 (read holding registers), start
				    // register 0x0001, quantity 0x009A, which is 154 registers. Each 16-bit field
				    // is written high byte first.
				    Data_Temp.Add(backdata.SlaveAddress);
				    Data_Temp.Add(0x03);
				    Data_Temp.Add(0x00);
				    Data_Temp.Add(0x01);
				    Data_Temp.Add(0x00);
				    Data_Temp.Add(0x9a);
				    
				    // The checksum covers the six bytes above. It is appended in the order
				    // ComputeChecksum returns it, so the device sees eight bytes in all.
				    backdata.CheckSum=CRC16.ComputeChecksum(Data_Temp.ToArray());
                	Data_Temp.Add(backdata.CheckSum[0]);
                	Data_Temp.Add(backdata.CheckSum[1]);
                	
                	_mainController.SendData(port,Data_Temp.ToArray());
                	
                	// Blocks the UI thread for one second so the device has time to answer before
                	// the reply is read. The window does not respond during that second.
                	System.Threading.Thread.Sleep(1000);
                	backdata.Data_Modbus=_mainController.ReceivedData_Modbus(port);
                	
                	// Byte 155 must equal 1 for the reply to be used. A reply shorter than 156
                	// bytes throws on this index and ends in the catch.
                	if(backdata.Data_Modbus[155]== 0x01)
                	{
                		listBox1.Items.Add("Connected is OK");
                		listBox1.Items.Add("Read Value >> OK");
                		
                		// Byte 0 is the high byte and byte 1 the low byte. Reversing them before
                		// BitConverter gives the right value on a little-endian machine. For
                		// example, bytes 0x01, 0xF4 become [0xF4, 0x01], which reads as 500.
                		List<byte> timeoutBytes = new List<byte>();
                		timeoutBytes.Add(backdata.Data_Modbus[1]);
				     	timeoutBytes.Add(backdata.Data_Modbus[0]);
				    	int Mastertimeout = BitConverter.ToUInt16(timeoutBytes.ToArray(),0);
				    	textBox1.Text = Convert.ToString(Mastertimeout);
				    	
				    	// Maps a one-byte code to a position in comboBox7. A code not listed here
				    	// leaves the current selection unchanged.
				    	switch(backdata.Data_Modbus[2])
				    	{
				    	case 9:
				    		comboBox7.SelectedIndex = 0;
				    		break;
				    	case 18:
				    		comboBox7.SelectedIndex = 1;
				    		break;
				    	case 37:
				    		comboBox7.SelectedIndex = 2;
				    		break;
				    	case 75:
				    		comboBox7.SelectedIndex = 3;
				    		break;
				    	case 0x96:
				    		comboBox7.SelectedIndex = 4;
				    		break;
				    	case 225:
				    		comboBox7.SelectedIndex = 5;
				    		break;
				    	}
				    	
				    	// SelectedIndex throws when a byte is at or above the combo box's item
				    	// count. If that happens partway through, controls already set keep their
				    	// new values and the rest keep their old ones, and the catch closes the
				    	// port.
				    	comboBox8.SelectedIndex = backdata.Data_Modbus[3];
				    	// The device value is one higher than the list index, and the write
				    	// handler adds the 1 back. For example, value 2 selects index 1. A value
				    	// of 0 gives -1, which clears the selection.
				    	comboBox9.SelectedIndex = backdata.Data_Modbus[4]-0x01;
				    	// Bytes 5 to 54 go to Pair1..Pair50, bytes 55 to 104 to In1..In50, and
				    	// bytes 105 to 154 to Out1..Out50. The byte for entry n is at n+4, n+54
				    	// and n+104.
				    	Pair1.SelectedIndex = backdata.Data_Modbus[5];
				    	Pair2.SelectedIndex = backdata.Data_Modbus[6];
				    	Pair3.SelectedIndex = backdata.Data_Modbus[7];
				    	Pair4.SelectedIndex = backdata.Data_Modbus[8];
				    	Pair5.SelectedIndex = backdata.Data_Modbus[9];
				    	Pair6.SelectedIndex = backdata.Data_Modbus[10];
				    	Pair7.SelectedIndex = backdata.Data_Modbus[11];
				    	Pair8.SelectedIndex = backdata.Data_Modbus[12];
				    	Pair9.SelectedIndex = backdata.Data_Modbus[13];
				    	Pair10.SelectedIndex = backdata.Data_Modbus[14];
				    	Pair11.SelectedIndex = backdata.Data_Modbus[15];
				    	Pair12.SelectedIndex = backdata.Data_Modbus[16];
				    	Pair13.SelectedIndex = backdata.Data_Modbus[17];
				    	Pair14.SelectedIndex = backdata.Data_Modbus[18];
				    	Pair15.SelectedIndex = backdata.Data_Modbus[19];
				    	Pair16.SelectedIndex = backdata.Data_Modbus[20];
				    	Pair17.SelectedIndex = backdata.Data_Modbus[21];
				    	Pair18.SelectedIndex = backdata.Data_Modbus[22];
				    	Pair19.SelectedIndex = backdata.Data_Modbus[23];
				    	Pair20.SelectedIndex = backdata.Data_Modbus[24];
				    	Pair21.SelectedIndex = backdata.Data_Modbus[25];
				    	Pair22.SelectedIndex = backdata.Data_Modbus[26];
				    	Pair23.SelectedIndex = backdata.Data_Modbus[27];
				    	Pair24.SelectedIndex = backdata.Data_Modbus[28];
				    	Pair25.SelectedIndex = backdata.Data_Modbus[29];
				    	Pair26.SelectedIndex = backdata.Data_Modbus[30];
				    	Pair27.SelectedIndex = backdata.Data_Modbus[31];
				    	Pair28.SelectedIndex = backdata.Data_Modbus[32];
				    	Pair29.SelectedIndex = backdata.Data_Modbus[33];
				    	Pair30.SelectedIndex = backdata.Data_Modbus[34];
				    	Pair31.SelectedIndex = backdata.Data_Modbus[35];
				    	Pair32.SelectedIndex = backdata.Data_Modbus[36];
				    	Pair33.SelectedIndex = backdata.Data_Modbus[37];
				    	Pair34.SelectedIndex = backdata.Data_Modbus[38];
				    	Pair35.SelectedIndex = backdata.Data_Modbus[39];
				    	Pair36.SelectedIndex = backdata.Data_Modbus[40];
				    	Pair37.SelectedIndex = backdata.Data_Modbus[41];
				    	Pair38.SelectedIndex = backdata.Data_Modbus[42];
				    	Pair39.SelectedIndex = backdata.Data_Modbus[43];
				    	Pair40.SelectedIndex = backdata.Data_Modbus[44];
				    	Pair41.SelectedIndex = backdata.Data_Modbus[45];
				    	Pair42.SelectedIndex = backdata.Data_Modbus[46];
				    	Pair43.SelectedIndex = backdata.Data_Modbus[47];
				    	Pair44.SelectedIndex = backdata.Data_Modbus[48];
				    	Pair45.SelectedIndex = backdata.Data_Modbus[49];
				    	Pair46.SelectedIndex = backdata.Data_Modbus[50];
				    	Pair47.SelectedIndex = backdata.Data_Modbus[51];
				    	Pair48.SelectedIndex = backdata.Data_Modbus[52];
				    	Pair49.SelectedIndex = backdata.Data_Modbus[53];
				    	Pair50.SelectedIndex = backdata.Data_Modbus[54];
				    	In1.SelectedIndex= backdata.Data_Modbus[55];
				    	In2.SelectedIndex= backdata.Data_Modbus[56];
				    	In3.SelectedIndex= backdata.Data_Modbus[57];
				    	In4.SelectedIndex= backdata.Data_Modbus[58];
				    	In5.SelectedIndex= backdata.Data_Modbus[59];
				    	In6.SelectedIndex= backdata.Data_Modbus[60];
				    	In7.SelectedIndex= backdata.Data_Modbus[61];
				    	In8.SelectedIndex= backdata.Data_Modbus[62];
				    	In9.SelectedIndex= backdata.Data_Modbus[63];
				    	In10.SelectedIndex= backdata.Data_Modbus[64];
				    	In11.SelectedIndex= backdata.Data_Modbus[65];
				    	In12.SelectedIndex= backdata.Data_Modbus[66];
				    	In13.SelectedIndex= backdata.Data_Modbus[67];
				    	In14.SelectedIndex= backdata.Data_Modbus[68];
				    	In15.SelectedIndex= backdata.Data_Modbus[69];
				    	In16.SelectedIndex= backdata.Data_Modbus[70];
				    	In17.SelectedIndex= backdata.Data_Modbus[71];
				    	In18.SelectedIndex= backdata.Data_Modbus[72];
				    	In19.SelectedIndex= backdata.Data_Modbus[73];
				    	In20.SelectedIndex= backdata.Data_Modbus[74];
				    	In21.SelectedIndex= backdata.Data_Modbus[75];
				    	In22.SelectedIndex= backdata.Data_Modbus[76];
				    	In23.SelectedIndex= backdata.Data_Modbus[77];
				    	In24.SelectedIndex= backdata.Data_Modbus[78];
				    	In25.SelectedIndex= backdata.Data_Modbus[79];
				    	In26.SelectedIndex= backdata.Data_Modbus[80];
				    	In27.SelectedIndex= backdata.Data_Modbus[81];
				    	In28.SelectedIndex= backdata.Data_Modbus[82];
				    	In29.SelectedIndex= backdata.Data_Modbus[83];
				    	In30.SelectedIndex= backdata.Data_Modbus[84];
				    	In31.SelectedIndex= backdata.Data_Modbus[85];
				    	In32.SelectedIndex= backdata.Data_Modbus[86];
				    	In33.SelectedIndex= backdata.Data_Modbus[87];
				    	In34.SelectedIndex= backdata.Data_Modbus[88];
				    	In35.SelectedIndex= backdata.Data_Modbus[89];
				    	In36.SelectedIndex= backdata.Data_Modbus[90];
				    	In37.SelectedIndex= backdata.Data_Modbus[91];
				    	In38.SelectedIndex= backdata.Data_Modbus[92];
				    	In39.SelectedIndex= backdata.Data_Modbus[93];
				    	In40.SelectedIndex= backdata.Data_Modbus[94];
				    	In41.SelectedIndex= backdata.Data_Modbus[95];
				    	In42.SelectedIndex= backdata.Data_Modbus[96];
				    	In43.SelectedIndex= backdata.Data_Modbus[97];
				    	In44.SelectedIndex= backdata.Data_Modbus[98];
				    	In45.SelectedIndex= backdata.Data_Modbus[99];
				    	In46.SelectedIndex= backdata.Data_Modbus[100];
				    	In47.SelectedIndex= backdata.Data_Modbus[101];
				    	In48.SelectedIndex= backdata.Data_Modbus[102];
				    	In49.SelectedIndex= backdata.Data_Modbus[103];
				    	In50.SelectedIndex= backdata.Data_Modbus[104];
				    	Out1.SelectedIndex= backdata.Data_Modbus[105];
				    	Out2.SelectedIndex= backdata.Data_Modbus[106];
				    	Out3.SelectedIndex= backdata.Data_Modbus[107];
				    	Out4.SelectedIndex= backdata.Data_Modbus[108];
				    	Out5.SelectedIndex= backdata.Data_Modbus[109];
				    	Out6.SelectedIndex= backdata.Data_Modbus[110];
				    	Out7.SelectedIndex= backdata.Data_Modbus[111];
				    	Out8.SelectedIndex= backdata.Data_Modbus[112];
				    	Out9.SelectedIndex= backdata.Data_Modbus[113];
				    	Out10.SelectedIndex= backdata.Data_Modbus[114];
				    	Out11.SelectedIndex= backdata.Data_Modbus[115];
				    	Out12.SelectedIndex= backdata.Data_Modbus[116];
				    	Out13.SelectedIndex= backdata.Data_Modbus[117];
				    	Out14.SelectedIndex= backdata.Data_Modbus[118];
				    	Out15.SelectedIndex= backdata.Data_Modbus[119];
				    	Out16.SelectedIndex= backdata.Data_Modbus[120];
				    	Out17.SelectedIndex= backdata.Data_Modbus[121];
				    	Out18.SelectedIndex= backdata.Data_Modbus[122];
				    	Out19.SelectedIndex= backdata.Data_Modbus[123];
				    	Out20.SelectedIndex= backdata.Data_Modbus[124];
				    	Out21.SelectedIndex= backdata.Data_Modbus[125];
				    	Out22.SelectedIndex= backdata.Data_Modbus[126];
				    	Out23.SelectedIndex= backdata.Data_Modbus[127];
				    	Out24.SelectedIndex= backdata.Data_Modbus[128];
				    	Out25.SelectedIndex= backdata.Data_Modbus[129];
				    	Out26.SelectedIndex= backdata.Data_Modbus[130];
				    	Out27.SelectedIndex= backdata.Data_Modbus[131];
				    	Out28.SelectedIndex= backdata.Data_Modbus[132];
				    	Out29.SelectedIndex= backdata.Data_Modbus[133];
				    	Out30.SelectedIndex= backdata.Data_Modbus[134];
				    	Out31.SelectedIndex= backdata.Data_Modbus[135];
				    	Out32.SelectedIndex= backdata.Data_Modbus[136];
				    	Out33.SelectedIndex= backdata.Data_Modbus[137];
				    	Out34.SelectedIndex= backdata.Data_Modbus[138];
				    	Out35.SelectedIndex= backdata.Data_Modbus[139];
				    	Out36.SelectedIndex= backdata.Data_Modbus[140];
				    	Out37.SelectedIndex= backdata.Data_Modbus[141];
				    	Out38.SelectedIndex= backdata.Data_Modbus[142];
				    	Out39.SelectedIndex= backdata.Data_Modbus[143];
				    	Out40.SelectedIndex= backdata.Data_Modbus[144];
				    	Out41.SelectedIndex= backdata.Data_Modbus[145];
				    	Out42.SelectedIndex= backdata.Data_Modbus[146];
				    	Out43.SelectedIndex= backdata.Data_Modbus[147];
				    	Out44.SelectedIndex= backdata.Data_Modbus[148];
				    	Out45.SelectedIndex= backdata.Data_Modbus[149];
				    	Out46.SelectedIndex= backdata.Data_Modbus[150];
				    	Out47.SelectedIndex= backdata.Data_Modbus[151];
				    	Out48.SelectedIndex= backdata.Data_Modbus[152];
				    	Out49.SelectedIndex= backdata.Data_Modbus[153];
				    	Out50.SelectedIndex= backdata.Data_Modbus[154];
				    	
				    	// Connection settings and the Connect button are locked while the port is
				    	// open. Disconnect, or a write that changes serial settings, unlocks them
				    	// again.
				    	comboBox1.Enabled = false;
				    	comboBox2.Enabled = false;
				    	comboBox3.Enabled = false;
				    	comboBox4.Enabled = false;
				    	comboBox11.Enabled = false;
				    	
				    	button1.Enabled = false;
				    	
				    	// A pair at index 0 disables its matching In and Out boxes. Any other
				    	// index enables them. The same rule repeats for all 50 pairs, and it is
				    	// applied only here, right after loading.
				    	if(Pair1.SelectedIndex == 0x00)
				    	{
				    		In1.Enabled = false;
				    		Out1.Enabled = false;
				    	}
				    	else
				    	{
				    		In1.Enabled = true;
				    		Out1.Enabled = true;
				    	}
				    	
				    	if(Pair2.SelectedIndex == 0x00)
				    	{
				    		In2.Enabled = false;
				    		Out2.Enabled = false;
				    	}
				    	else
				    	{
				    		In2.Enabled = true;
				    		Out2.Enabled = true;
				    	}
				    	
				    	if(Pair3.SelectedIndex == 0x00)
				    	{
				    		In3.Enabled = false;
				    		Out3.Enabled = false;
				    	}
				    	else
				    	{
				    		In3.Enabled = true;
				    		Out3.Enabled = true;
				    	}
				    	
				    	if(Pair4.SelectedIndex == 0x00)
				    	{
				    		In4.Enabled = false;
				    		Out4.Enabled = false;
				    	}
				    	else
				    	{
				    		In4.Enabled = true;
				    		Out4.Enabled = true;
				    	}
				    	
				    	if(Pair5.SelectedIndex == 0x00)
				    	{
				    		In5.Enabled = false;
				    		Out5.Enabled = false;
				    	}
				    	else
				    	{
				    		In5.Enabled = true;
				    		Out5.Enabled = true;
				    	}
				    	
				    	if(Pair6.SelectedIndex == 0x00)
				    	{
				    		In6.Enabled = false;
				    		Out6.Enabled = false;
				    	}
				    	else
				    	{
				    		In6.Enabled = true;
				    		Out6.Enabled = true;
				    	}
				    	
				    	if(Pair7.SelectedIndex == 0x00)
				    	{
				    		In7.Enabled = false;
				    		Out7.Enabled = false;
				    	}
				    	else
				    	{
				    		In7.Enabled = true;
				    		Out7.Enabled = true;
				    	}
				    	
				    	if(Pair8.SelectedIndex == 0x00)
				    	{
				    		In8.Enabled = false;
				    		Out8.Enabled = false;
				    	}
				    	else
				    	{
				    		In8.Enabled = true;
				    		Out8.Enabled = true;
				    	}
				    	
				    	if(Pair9.SelectedIndex == 0x00)
				    	{
				    		In9.Enabled = false;
				    		Out9.Enabled = false;
				    	}
				    	else
				    	{
				    		In9.Enabled = true;
				    		Out9.Enabled = true;
				    	}
				    	
				    	if(Pair10.SelectedIndex == 0x00)
				    	{
				    		In10.Enabled = false;
				    		Out10.Enabled = false;
				    	}
				    	else
				    	{
				    		In10.Enabled = true;
				    		Out10.Enabled = true;
				    	}
				    	
				    	if(Pair11.SelectedIndex == 0x00)
				    	{
				    		In11.Enabled = false;
				    		Out11.Enabled = false;
				    	}
				    	else
				    	{
				    		In11.Enabled = true;
				    		Out11.Enabled = true;
				    	}
				    	
				    	if(Pair12.SelectedIndex == 0x00)
				    	{
				    		In12.Enabled = false;
				    		Out12.Enabled = false;
				    	}
				    	else
				    	{
				    		In12.Enabled = true;
				    		Out12.Enabled = true;
				    	}
				    	
				    	if(Pair13.SelectedIndex == 0x00)
				    	{
				    		In13.Enabled = false;
				    		Out13.Enabled = false;
				    	}
				    	else
				    	{
				    		In13.Enabled = true;
				    		Out13.Enabled = true;
				    	}
				    	
				    	if(Pair14.SelectedIndex == 0x00)
				    	{
				    		In14.Enabled = false;
				    		Out14.Enabled = false;
				    	}
				    	else
				    	{
				    		In14.Enabled = true;
				    		Out14.Enabled = true;
				    	}
				    	
				    	if(Pair15.SelectedIndex == 0x00)
				    	{
				    		In15.Enabled = false;
				    		Out15.Enabled = false;
				    	}
				    	else
				    	{
				    		In15.Enabled = true;
				    		Out15.Enabled = true;
				    	}
				    	
				    	if(Pair16.SelectedIndex == 0x00)
				    	{
				    		In16.Enabled = false;
				    		Out16.Enabled = false;
				    	}
				    	else
				    	{
				    		In16.Enabled = true;
				    		Out16.Enabled = true;
				    	}
				    	
				    	if(Pair17.SelectedIndex == 0x00)
				    	{
				    		In17.Enabled = false;
				    		Out17.Enabled = false;
				    	}
				    	else
				    	{
				    		In17.Enabled = true;
				    		Out17.Enabled = true;
				    	}
				    	
				    	if(Pair18.SelectedIndex == 0x00)
				    	{
				    		In18.Enabled = false;
				    		Out18.Enabled = false;
				    	}
				    	else
				    	{
				    		In18.Enabled = true;
				    		Out18.Enabled = true;
				    	}
				    	
				    	if(Pair19.SelectedIndex == 0x00)
				    	{
				    		In19.Enabled = false;
				    		Out19.Enabled = false;
				    	}
				    	else
				    	{
				    		In19.Enabled = true;
				    		Out19.Enabled = true;
				    	}
				    	
				    	if(Pair20.SelectedIndex == 0x00)
				    	{
				    		In20.Enabled = false;
				    		Out20.Enabled = false;
				    	}
				    	else
				    	{
				    		In20.Enabled = true;
				    		Out20.Enabled = true;
				    	}
				    	
				    	if(Pair21.SelectedIndex == 0x00)
				    	{
				    		In21.Enabled = false;
				    		Out21.Enabled = false;
				    	}
				    	else
				    	{
				    		In21.Enabled = true;
				    		Out21.Enabled = true;
				    	}
				    	
				    	if(Pair22.SelectedIndex == 0x00)
				    	{
				    		In22.Enabled = false;
				    		Out22.Enabled = false;
				    	}
				    	else
				    	{
				    		In22.Enabled = true;
				    		Out22.Enabled = true;
				    	}
				    	
				    	if(Pair23.SelectedIndex == 0x00)
				    	{
				    		In23.Enabled = false;
				    		Out23.Enabled = false;
				    	}
				    	else
				    	{
				    		In23.Enabled = true;
				    		Out23.Enabled = true;
				    	}
				    	
				    	if(Pair24.SelectedIndex == 0x00)
				    	{
				    		In24.Enabled = false;
				    		Out24.Enabled = false;
				    	}
				    	else
				    	{
				    		In24.Enabled = true;
				    		Out24.Enabled = true;
				    	}
				    	
				    	if(Pair25.SelectedIndex == 0x00)
				    	{
				    		In25.Enabled = false;
				    		Out25.Enabled = false;
				    	}
				    	else
				    	{
				    		In25.Enabled = true;
				    		Out25.Enabled = true;
				    	}
				    	
				    	if(Pair26.SelectedIndex == 0x00)
				    	{
				    		In26.Enabled = false;
				    		Out26.Enabled = false;
				    	}
				    	else
				    	{
				    		In26.Enabled = true;
				    		Out26.Enabled = true;
				    	}
				    	
				    	if(Pair27.SelectedIndex == 0x00)
				    	{
				    		In27.Enabled = false;
				    		Out27.Enabled = false;
				    	}
				    	else
				    	{
				    		In27.Enabled = true;
				    		Out27.Enabled = true;
				    	}
				    	
				    	if(Pair28.SelectedIndex == 0x00)
				    	{
				    		In28.Enabled = false;
				    		Out28.Enabled = false;
				    	}
				    	else
				    	{
				    		In28.Enabled = true;
				    		Out28.Enabled = true;
				    	}
				    	
				    	if(Pair29.SelectedIndex == 0x00)
				    	{
				    		In29.Enabled = false;
				    		Out29.Enabled = false;
				    	}
				    	else
				    	{
				    		In29.Enabled = true;
				    		Out29.Enabled = true;
				    	}
				    	
				    	if(Pair30.SelectedIndex == 0x00)
				    	{
				    		In30.Enabled = false;
				    		Out30.Enabled = false;
				    	}
				    	else
				    	{
				    		In30.Enabled = true;
				    		Out30.Enabled = true;
				    	}
				    	
				    	if(Pair31.SelectedIndex == 0x00)
				    	{
				    		In31.Enabled = false;
				    		Out31.Enabled = false;
				    	}
				    	else
				    	{
				    		In31.Enabled = true;
				    		Out31.Enabled = true;
				    	}
				    	
				    	if(Pair32.SelectedIndex == 0x00)
				    	{
				    		In32.Enabled = false;
				    		Out32.Enabled = false;
				    	}
				    	else
				    	{
				    		In32.Enabled = true;
				    		Out32.Enabled = true;
				    	}
				    	
				    	if(Pair33.SelectedIndex == 0x00)
				    	{
				    		In33.Enabled = false;
				    		Out33.Enabled = false;
				    	}
				    	else
				    	{
				    		In33.Enabled = true;
				    		Out33.Enabled = true;
				    	}
				    	
				    	if(Pair34.SelectedIndex == 0x00)
				    	{
				    		In34.Enabled = false;
				    		Out34.Enabled = false;
				    	}
				    	else
				    	{
				    		In34.Enabled = true;
				    		Out34.Enabled = true;
				    	}
				    	
				    	if(Pair35.SelectedIndex == 0x00)
				    	{
				    		In35.Enabled = false;
				    		Out35.Enabled = false;
				    	}
				    	else
				    	{
				    		In35.Enabled = true;
				    		Out35.Enabled = true;
				    	}
				    	
				    	if(Pair36.SelectedIndex == 0x00)
				    	{
				    		In36.Enabled = false;
				    		Out36.Enabled = false;
				    	}
				    	else
				    	{
				    		In36.Enabled = true;
				    		Out36.Enabled = true;
				    	}
				    	
				    	if(Pair37.SelectedIndex == 0x00)
				    	{
				    		In37.Enabled = false;
				    		Out37.Enabled = false;
				    	}
				    	else
				    	{
				    		In37.Enabled = true;
				    		Out37.Enabled = true;
				    	}
				    	
				    	if(Pair38.SelectedIndex == 0x00)
				    	{
				    		In38.Enabled = false;
				    		Out38.Enabled = false;
				    	}
				    	else
				    	{
				    		In38.Enabled = true;
				    		Out38.Enabled = true;
				    	}
				    	
				    	if(Pair39.SelectedIndex == 0x00)
				    	{
				    		In39.Enabled = false;
				    		Out39.Enabled = false;
				    	}
				    	else
				    	{
				    		In39.Enabled = true;
				    		Out39.Enabled = true;
				    	}
				    	
				    	if(Pair40.SelectedIndex == 0x00)
				    	{
				    		In40.Enabled = false;
				    		Out40.Enabled = false;
				    	}
				    	else
				    	{
				    		In40.Enabled = true;
				    		Out40.Enabled = true;
				    	}
				    	
				    	if(Pair41.SelectedIndex == 0x00)
				    	{
				    		In41.Enabled = false;
				    		Out41.Enabled = false;
				    	}
				    	else
				    	{
				    		In41.Enabled = true;
				    		Out41.Enabled = true;
				    	}
				    	
				    	if(Pair42.SelectedIndex == 0x00)
				    	{
				    		In42.Enabled = false;
				    		Out42.Enabled = false;
				    	}
				    	else
				    	{
				    		In42.Enabled = true;
				    		Out42.Enabled = true;
				    	}
				    	
				    	if(Pair43.SelectedIndex == 0x00)
				    	{
				    		In43.Enabled = false;
				    		Out43.Enabled = false;
				    	}
				    	else
				    	{
				    		In43.Enabled = true;
				    		Out43.Enabled = true;
				    	}
				    	
				    	if(Pair44.SelectedIndex == 0x00)
				    	{
				    		In44.Enabled = false;
				    		Out44.Enabled = false;
				    	}
				    	else
				    	{
				    		In44.Enabled = true;
				    		Out44.Enabled = true;
				    	}
				    	
				    	if(Pair45.SelectedIndex == 0x00)
				    	{
				    		In45.Enabled = false;
				    		Out45.Enabled = false;
				    	}
				    	else
				    	{
				    		In45.Enabled = true;
				    		Out45.Enabled = true;
				    	}
				    	
				    	if(Pair46.SelectedIndex == 0x00)
				    	{
				    		In46.Enabled = false;
				    		Out46.Enabled = false;
				    	}
				    	else
				    	{
				    		In46.Enabled = true;
				    		Out46.Enabled = true;
				    	}
				    	
				    	if(Pair47.SelectedIndex == 0x00)
				    	{
				    		In47.Enabled = false;
				    		Out47.Enabled = false;
				    	}
				    	else
				    	{
				    		In47.Enabled = true;
				    		Out47.Enabled = true;
				    	}
				    	
				    	if(Pair48.SelectedIndex == 0x00)
				    	{
				    		In48.Enabled = false;
				    		Out48.Enabled = false;
				    	}
				    	else
				    	{
				    		In48.Enabled = true;
				    		Out48.Enabled = true;
				    	}
				    	
				    	if(Pair49.SelectedIndex == 0x00)
				    	{
				    		In49.Enabled = false;
				    		Out49.Enabled = false;
				    	}
				    	else
				    	{
				    		In49.Enabled = true;
				    		Out49.Enabled = true;
				    	}
				    	
				    	if(Pair50.SelectedIndex == 0x00)
				    	{
				    		In50.Enabled = false;
				    		Out50.Enabled = false;
				    	}
				    	else
				    	{
				    		In50.Enabled = true;
				    		Out50.Enabled = true;
				    	}
				    	
                	}
                	else
                	{
                		listBox1.Items.Add("Connected is Flase");
                		MessageBox.Show("Please Check Baud Rate, Parity, Stop Bits, Slave Address");
                		port.Close();
                	}
				}
				else
				{
					// This else branch only logs and closes the port. The settings controls are
					// still enabled here because they are locked only after a successful read.
					listBox1.Items.Add("Open COM PORT >> False");
					port.Close();
				}
			}
			catch 
			{
				// The message always names the COM port, whatever the real cause was. Closing here
				// means a failed attempt does not leave the port open for the next Connect.
				listBox1.Items.Add("Connected Flase!! Check COM PORT");
				MessageBox.Show("Connected Flase!! Check COM PORT");
				port.Close();
			}

		}
		
		
		/// <summary>
		/// Rescans the system's ports. The combo text is reset to the first sorted name even if
		/// another port was chosen.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)//Click Refresh
		{
			GetPorts();  
		}
		/// <summary>
		/// Does nothing when the port is already closed. Otherwise it closes the port and unlocks
		/// the settings that ConnectPort locked.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)//Click Disconnect
		{
			if(port.IsOpen)
			{
				port.Close();
				listBox1.Items.Add("Disconnect");
				comboBox1.Enabled = true;
				comboBox2.Enabled = true;
				comboBox3.Enabled = true;
				comboBox4.Enabled = true;
				comboBox11.Enabled = true;
				button1.Enabled = true;
			}
		}
		/// <summary>
		/// Sends the timeout and new serial settings to the device in one Modbus write. It then
		/// asks for a reconnect if the serial settings changed.
		/// </summary>
		private void button7_Click(object sender, EventArgs e)//Click Write Config
		{
			
			try
			{
				// Convert.ToUInt16 throws for text that is not a number from 0 to 65535.
				// The catch below reports that as a timeout entry error.
				int Mastertimeout = Convert.ToUInt16(textBox1.Text);
				// GetBytes on an int gives four bytes, lowest first. Only [1] and [0] are sent,
				// high first, so 500 (F4 01 00 00) goes out as 0x01, 0xF4.
				Master_Timeout = BitConverter.GetBytes(Mastertimeout);
				
				// The timeout is checked before this test, so bad timeout text is reported even
				// when no port is open.
				if(port.IsOpen)
				{
					// Only the low 16 bits of the number are sent. For text "9600" (0x2580) the
					// frame gets 0x25 then 0x80. Non-numeric text throws and is shown through the
					// catch's ex.Message.
					byte[] baudRate = BitConverter.GetBytes(Convert.ToInt32(comboBox7.Text));
					// Only the lowest byte of the index is sent. With nothing selected the index
					// is -1, and this byte becomes 0xFF.
					byte[] parity = BitConverter.GetBytes(comboBox8.SelectedIndex);
					// Adds back the 1 that ConnectPort subtracted when it loaded byte 4 into this
					// box.
					byte[] stopBits = BitConverter.GetBytes(comboBox9.SelectedIndex+0x01);
					
					CommandSender backdata = new CommandSender();
					
					List<byte> Data_Temp= new List<byte>();
				    
					backdata.SlaveAddress = Convert.ToByte(Slave_Addr);
					
					// Modbus write request: address, function 0x10 (write multiple registers),
					// start register 0x0001, quantity 0x0004, byte count 0x08. Four 16-bit values
					// follow, each high byte first: timeout, baud rate, parity and stop bits.
					Data_Temp.Add(backdata.SlaveAddress);
				    Data_Temp.Add(0x10);
				    Data_Temp.Add(0x00);
				    Data_Temp.Add(0x01);
				    Data_Temp.Add(0x00);
				    Data_Temp.Add(0x04);
				    Data_Temp.Add(0x08);
				    Data_Temp.Add(Master_Timeout[1]);
				   	Data_Temp.Add(Master_Timeout[0]);
				   	Data_Temp.Add(baudRate[1]);
				   	Data_Temp.Add(baudRate[0]);
					// Parity and stop bits each fill a whole register. A zero high byte is written
					// before each one-byte value.
					Data_Temp.Add(0x00);
					Data_Temp.Add(parity[0]);
					Data_Temp.Add(0x00);
					Data_Temp.Add(stopBits[0]);
                	
                	// The checksum covers all 15 bytes above and is appended last, giving a
                	// 17-byte frame.
                	backdata.CheckSum=CRC16.ComputeChecksum(Data_Temp.ToArray());
                	Data_Temp.Add(backdata.CheckSum[0]);
                	Data_Temp.Add(backdata.CheckSum[1]);
                	
                	_mainController.Write_Config(port,Data_Temp.ToArray());
                	
                	// No reply is checked in this method. This line is logged whenever
                	// Write_Config returns without throwing.
                	listBox1.Items.Add("Write Value Config >> OK");
				
				
					// Compares the values just written with the values the port is using, by their
					// displayed text. If any differ, the port is closed and the settings are
					// unlocked so the user can reconnect with the new values.
					if(comboBox7.Text != comboBox2.Text || comboBox8.Text != comboBox3.Text || comboBox9.Text != comboBox4.Text)
					{
						MessageBox.Show("Please Please Your Change Baud Rate,Parity,Stop Bits and Reconnect");
						port.Close();
						
						// Enable Area.
						comboBox1.Enabled = true;
				    	comboBox2.Enabled = true;
				    	comboBox3.Enabled = true;
				    	comboBox4.Enabled = true;
				    	comboBox11.Enabled = true;
				    	
				    	button1.Enabled = true;
					}
				}
				else
				{
					MessageBox.Show("Error !! Please Your Check Baud Rate, Parity, Stop Bits, Slave Address");
				}
			}
			catch (Exception ex)
			{
				// If the timeout text parses as 0 to 65535, the failure came from somewhere else
				// and its own message is shown. Otherwise the range message is shown, for example
				// for "70000" or "abc".
				ushort timeout;
				MessageBox.Show(ushort.TryParse(textBox1.Text, out timeout) ? ex.Message : "Enter Master Timeout 0 - 65535");
			}
			
			
		}
		
		
		
		
	}
}
