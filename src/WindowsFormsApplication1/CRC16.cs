namespace WindowsFormsApplication1
{
    /// <summary>
    /// The Modbus RTU checksum that every frame sent to and read from the device carries.
    /// </summary>
    public static class CRC16
    {
        /// <summary>
        /// CRC-16/MODBUS over the whole array (start 0xFFFF, reflected polynomial 0xA001), returned
        /// low byte first, the order in which the frame carries it.
        /// </summary>
        public static byte[] ComputeChecksum(byte[] bytes)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }
    }
}
