/*
 * Declares the contracts between the form, its controller and serial-port exchanges, plus
 * CommandSender, a plain holder for the parts of a command. IFormView lets a view receive a
 * MainController. IMainInterface's operations each act on a caller-supplied SerialPort.
 * CommandSender has no logic: each property reads or writes one backing field directly.
 */
using System.IO.Ports;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public interface IFormView
    {
        /// <summary>
        /// Form1 implements this, so a MainController instance can be handed to it through this
        /// method.
        /// </summary>
        void SetController(MainController mainController);
    }

    public interface IMainInterface
    {
        void SendData(SerialPort port, byte[] data);

        void Write_Multi(SerialPort port, byte[] data);

        void Write_Config(SerialPort port, byte[] data);

        byte[] ReceivedData_Modbus(SerialPort port);

        bool ReceivedData_Func16(SerialPort port);
    }

    public class CommandSender
    {
        #region "Variable"
        /// <summary>
        /// Fields start at 0 or null. Each array stays null until its setter assigns one.
        /// </summary>
        private byte Slave_Address;
        private byte Function_Code;
        private byte[] Send_Data;
        private byte[] Check_Sum;
        private byte[] Analog_Data;
        private byte[] Modbus_Data;
        private byte[] Modbus_DataAddr256;
        #endregion

        #region "Properties"
        public byte SlaveAddress
        {
            get { return Slave_Address; }
            set { Slave_Address = value; }
        }
        public byte Function
        {
            get { return Function_Code; }
            set { Function_Code = value; }
        }
        /// <summary>
        /// These setters store the caller's array reference without copying it, so later edits to
        /// that array show through the property.
        /// </summary>
        public byte[] SendData
        {
            get { return Send_Data; }
            set { Send_Data = value; }
        }
        public byte[] CheckSum
        {
            get { return Check_Sum; }
            set { Check_Sum = value; }
        }
        public byte[] Data_Analog
        {
            get { return Analog_Data; }
            set { Analog_Data = value; }
        }
        public byte[] Data_Modbus
        {
            get { return Modbus_Data; }
            set { Modbus_Data = value; }
        }
        public byte[] Data_ModbusAddr256
        {
            get { return Modbus_DataAddr256; }
            set { Modbus_DataAddr256 = value; }
        }
        #endregion

    }
}
