/*
 * Moves fixed-length byte frames between an open SerialPort and the caller, and pairs itself with
 * a form view at construction. Each reader drains bytes from the port's input buffer into a local
 * array. It recomputes a two-byte checksum with CRC16.ComputeChecksum over the frame's leading
 * bytes and compares that, in order, with the two bytes that follow. The two array readers return
 * the payload either way with a pass/fail flag as the last element, and the third reader returns
 * only true or false. Each writer sends a fixed byte count from a caller-built array. The read and
 * write methods work only on their arguments and local buffers, so they can be called in any order
 * once the port is open, and each reader calls Read once, so the whole frame must already be
 * waiting.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Collections.Generic;


namespace WindowsFormsApplication1
{
    /// <summary>
    /// 實作功能到最後只需變更此Controller地方
    /// </summary>
    public class MainController : IMainInterface
    {
        /// <summary>
        /// Assigned only in the constructor and never replaced afterwards.
        /// </summary>
        private IFormView _formView;
        byte[] result = new byte[8];

        /// <summary>對視窗初始化</summary>
        public MainController(IFormView formView)
        {
            _formView = formView;
            // Gives the view a reference back to this controller, so from here on view and
            // controller point at each other; the view receives its controller only through this
            // call, after _formView is already set.
            _formView.SetController(this);  //設定要由那個介面來操作
        }
        #region TestIO
        /// <summary>測試方法是否可用</summary>
        public byte[] ReceivedData_Modbus(SerialPort port)
        {
            // Collects the span covered by the checksum so it can be passed to
            // CRC16.ComputeChecksum as one array.
            List<byte> id = new List<byte>();
            // Larger than the 313-byte frame the indexing below expects; positions never filled by
            // Read keep the zero they were allocated with.
            byte[] buf = new byte[400];
            // Caps the request at the buffer size so Read cannot overrun buf when more than 400
            // bytes are waiting; anything beyond 400 stays in the port for the next read.
            int n = Math.Min(port.BytesToRead, buf.Length);
            // Ends up as the last element of the returned array: 1 when the checksum matched, 0
            // when not.
            byte valid = 0;
            // Used here only as a holder for the computed checksum.
            CommandSender expected = new CommandSender();
            // The count Read returns is not kept, so everything below reads fixed positions 0 to
            // 312 whether or not that many bytes arrived; the full frame must be in the input
            // buffer before this method is called.
            port.Read(buf, 0, n);
            // Bytes 0 through 310, 311 bytes in all, go into id in order; the received checksum
            // sits right after them at 311 and 312, so a complete frame is 313 bytes.
            id.Add(buf[0]);
            id.Add(buf[1]);
            id.Add(buf[2]);
            id.Add(buf[3]);
            id.Add(buf[4]);
            id.Add(buf[5]);
            id.Add(buf[6]);
            id.Add(buf[7]);
            id.Add(buf[8]);
            id.Add(buf[9]);
            id.Add(buf[10]);
            id.Add(buf[11]);
            id.Add(buf[12]);
            id.Add(buf[13]);
            id.Add(buf[14]);
            id.Add(buf[15]);
            id.Add(buf[16]);
            id.Add(buf[17]);
            id.Add(buf[18]);
            id.Add(buf[19]);
            id.Add(buf[20]);
            id.Add(buf[21]);
            id.Add(buf[22]);
            id.Add(buf[23]);
            id.Add(buf[24]);
            id.Add(buf[25]);
            id.Add(buf[26]);
            id.Add(buf[27]);
            id.Add(buf[28]);
            id.Add(buf[29]);
            id.Add(buf[30]);
            id.Add(buf[31]);
            id.Add(buf[32]);
            id.Add(buf[33]);
            id.Add(buf[34]);
            id.Add(buf[35]);
            id.Add(buf[36]);
            id.Add(buf[37]);
            id.Add(buf[38]);
            id.Add(buf[39]);
            id.Add(buf[40]);
            id.Add(buf[41]);
            id.Add(buf[42]);
            id.Add(buf[43]);
            id.Add(buf[44]);
            id.Add(buf[45]);
            id.Add(buf[46]);
            id.Add(buf[47]);
            id.Add(buf[48]);
            id.Add(buf[49]);
            id.Add(buf[50]);
            id.Add(buf[51]);
            id.Add(buf[52]);
            id.Add(buf[53]);
            id.Add(buf[54]);
            id.Add(buf[55]);
            id.Add(buf[56]);
            id.Add(buf[57]);
            id.Add(buf[58]);
            id.Add(buf[59]);
            id.Add(buf[60]);
            id.Add(buf[61]);
            id.Add(buf[62]);
            id.Add(buf[63]);
            id.Add(buf[64]);
            id.Add(buf[65]);
            id.Add(buf[66]);
            id.Add(buf[67]);
            id.Add(buf[68]);
            id.Add(buf[69]);
            id.Add(buf[70]);
            id.Add(buf[71]);
            id.Add(buf[72]);
            id.Add(buf[73]);
            id.Add(buf[74]);
            id.Add(buf[75]);
            id.Add(buf[76]);
            id.Add(buf[77]);
            id.Add(buf[78]);
            id.Add(buf[79]);
            id.Add(buf[80]);
            id.Add(buf[81]);
            id.Add(buf[82]);
            id.Add(buf[83]);
            id.Add(buf[84]);
            id.Add(buf[85]);
            id.Add(buf[86]);
            id.Add(buf[87]);
            id.Add(buf[88]);
            id.Add(buf[89]);
            id.Add(buf[90]);
            id.Add(buf[91]);
            id.Add(buf[92]);
            id.Add(buf[93]);
            id.Add(buf[94]);
            id.Add(buf[95]);
            id.Add(buf[96]);
            id.Add(buf[97]);
            id.Add(buf[98]);
            id.Add(buf[99]);
            id.Add(buf[100]);
            id.Add(buf[101]);
            id.Add(buf[102]);
            id.Add(buf[103]);
            id.Add(buf[104]);
            id.Add(buf[105]);
            id.Add(buf[106]);
            id.Add(buf[107]);
            id.Add(buf[108]);
            id.Add(buf[109]);
            id.Add(buf[110]);
            id.Add(buf[111]);
            id.Add(buf[112]);
            id.Add(buf[113]);
            id.Add(buf[114]);
            id.Add(buf[115]);
            id.Add(buf[116]);
            id.Add(buf[117]);
            id.Add(buf[118]);
            id.Add(buf[119]);
            id.Add(buf[120]);
            id.Add(buf[121]);
            id.Add(buf[122]);
            id.Add(buf[123]);
            id.Add(buf[124]);
            id.Add(buf[125]);
            id.Add(buf[126]);
            id.Add(buf[127]);
            id.Add(buf[128]);
            id.Add(buf[129]);
            id.Add(buf[130]);
            id.Add(buf[131]);
            id.Add(buf[132]);
            id.Add(buf[133]);
            id.Add(buf[134]);
            id.Add(buf[135]);
            id.Add(buf[136]);
            id.Add(buf[137]);
            id.Add(buf[138]);
            id.Add(buf[139]);
            id.Add(buf[140]);
            id.Add(buf[141]);
            id.Add(buf[142]);
            id.Add(buf[143]);
            id.Add(buf[144]);
            id.Add(buf[145]);
            id.Add(buf[146]);
            id.Add(buf[147]);
            id.Add(buf[148]);
            id.Add(buf[149]);
            id.Add(buf[150]);
            id.Add(buf[151]);
            id.Add(buf[152]);
            id.Add(buf[153]);
            id.Add(buf[154]);
            id.Add(buf[155]);
            id.Add(buf[156]);
            id.Add(buf[157]);
            id.Add(buf[158]);
            id.Add(buf[159]);
            id.Add(buf[160]);
            id.Add(buf[161]);
            id.Add(buf[162]);
            id.Add(buf[163]);
            id.Add(buf[164]);
            id.Add(buf[165]);
            id.Add(buf[166]);
            id.Add(buf[167]);
            id.Add(buf[168]);
            id.Add(buf[169]);
            id.Add(buf[170]);
            id.Add(buf[171]);
            id.Add(buf[172]);
            id.Add(buf[173]);
            id.Add(buf[174]);
            id.Add(buf[175]);
            id.Add(buf[176]);
            id.Add(buf[177]);
            id.Add(buf[178]);
            id.Add(buf[179]);
            id.Add(buf[180]);
            id.Add(buf[181]);
            id.Add(buf[182]);
            id.Add(buf[183]);
            id.Add(buf[184]);
            id.Add(buf[185]);
            id.Add(buf[186]);
            id.Add(buf[187]);
            id.Add(buf[188]);
            id.Add(buf[189]);
            id.Add(buf[190]);
            id.Add(buf[191]);
            id.Add(buf[192]);
            id.Add(buf[193]);
            id.Add(buf[194]);
            id.Add(buf[195]);
            id.Add(buf[196]);
            id.Add(buf[197]);
            id.Add(buf[198]);
            id.Add(buf[199]);
            id.Add(buf[200]);
            id.Add(buf[201]);
            id.Add(buf[202]);
            id.Add(buf[203]);
            id.Add(buf[204]);
            id.Add(buf[205]);
            id.Add(buf[206]);
            id.Add(buf[207]);
            id.Add(buf[208]);
            id.Add(buf[209]);
            id.Add(buf[210]);
            id.Add(buf[211]);
            id.Add(buf[212]);
            id.Add(buf[213]);
            id.Add(buf[214]);
            id.Add(buf[215]);
            id.Add(buf[216]);
            id.Add(buf[217]);
            id.Add(buf[218]);
            id.Add(buf[219]);
            id.Add(buf[220]);
            id.Add(buf[221]);
            id.Add(buf[222]);
            id.Add(buf[223]);
            id.Add(buf[224]);
            id.Add(buf[225]);
            id.Add(buf[226]);
            id.Add(buf[227]);
            id.Add(buf[228]);
            id.Add(buf[229]);
            id.Add(buf[230]);
            id.Add(buf[231]);
            id.Add(buf[232]);
            id.Add(buf[233]);
            id.Add(buf[234]);
            id.Add(buf[235]);
            id.Add(buf[236]);
            id.Add(buf[237]);
            id.Add(buf[238]);
            id.Add(buf[239]);
            id.Add(buf[240]);
            id.Add(buf[241]);
            id.Add(buf[242]);
            id.Add(buf[243]);
            id.Add(buf[244]);
            id.Add(buf[245]);
            id.Add(buf[246]);
            id.Add(buf[247]);
            id.Add(buf[248]);
            id.Add(buf[249]);
            id.Add(buf[250]);
            id.Add(buf[251]);
            id.Add(buf[252]);
            id.Add(buf[253]);
            id.Add(buf[254]);
            id.Add(buf[255]);
            id.Add(buf[256]);
            id.Add(buf[257]);
            id.Add(buf[258]);
            id.Add(buf[259]);
            id.Add(buf[260]);
            id.Add(buf[261]);
            id.Add(buf[262]);
            id.Add(buf[263]);
            id.Add(buf[264]);
            id.Add(buf[265]);
            id.Add(buf[266]);
            id.Add(buf[267]);
            id.Add(buf[268]);
            id.Add(buf[269]);
            id.Add(buf[270]);
            id.Add(buf[271]);
            id.Add(buf[272]);
            id.Add(buf[273]);
            id.Add(buf[274]);
            id.Add(buf[275]);
            id.Add(buf[276]);
            id.Add(buf[277]);
            id.Add(buf[278]);
            id.Add(buf[279]);
            id.Add(buf[280]);
            id.Add(buf[281]);
            id.Add(buf[282]);
            id.Add(buf[283]);
            id.Add(buf[284]);
            id.Add(buf[285]);
            id.Add(buf[286]);
            id.Add(buf[287]);
            id.Add(buf[288]);
            id.Add(buf[289]);
            id.Add(buf[290]);
            id.Add(buf[291]);
            id.Add(buf[292]);
            id.Add(buf[293]);
            id.Add(buf[294]);
            id.Add(buf[295]);
            id.Add(buf[296]);
            id.Add(buf[297]);
            id.Add(buf[298]);
            id.Add(buf[299]);
            id.Add(buf[300]);
            id.Add(buf[301]);
            id.Add(buf[302]);
            id.Add(buf[303]);
            id.Add(buf[304]);
            id.Add(buf[305]);
            id.Add(buf[306]);
            id.Add(buf[307]);
            id.Add(buf[308]);
            id.Add(buf[309]);
            id.Add(buf[310]);
            // The result is indexed at 0 and 1 below, so it must hold at least two bytes; index 0
            // is compared with the byte that arrived first.
            expected.CheckSum = CRC16.ComputeChecksum(id.ToArray());
            // Both bytes must match in their positions, so a byte-swapped checksum fails: with a
            // computed pair {0x12, 0x34}, buf[311]=0x12 and buf[312]=0x34 passes, while
            // buf[311]=0x34 and buf[312]=0x12 does not.
            if (expected.CheckSum[0] == buf[311] && expected.CheckSum[1] == buf[312])
            {
                // Both branches return arrays of the same shape, so this flag is the only way the
                // caller can tell a matching frame from a mismatched one.
                valid = 1;
                // 156 entries: 3 copied straight across, 152 taken from even offsets, and 1 for
                // the flag.
                byte[] aa = new byte[156];
                // Entries 0 to 2 take bytes 3, 4 and 5 directly; bytes 0 to 2, 6 and 7 count
                // toward the checksum but are not copied out.
                aa[0] = buf[3];
                aa[1] = buf[4];
                aa[2] = buf[5];
                // From here each entry k takes buf[8 + 2*(k-3)]: entry 3 takes byte 8, entry 4
                // takes byte 10, and entry 154 takes 8 + 2*151 = 310; the odd bytes 9 to 309 are
                // checked by the checksum but left out of the result.
                aa[3] = buf[8];
                aa[4] = buf[10];
                aa[5] = buf[12];
                aa[6] = buf[14];
                aa[7] = buf[16];
                aa[8] = buf[18];
                aa[9] = buf[20];
                aa[10] = buf[22];
                aa[11] = buf[24];
                aa[12] = buf[26];
                aa[13] = buf[28];
                aa[14] = buf[30];
                aa[15] = buf[32];
                aa[16] = buf[34];
                aa[17] = buf[36];
                aa[18] = buf[38];
                aa[19] = buf[40];
                aa[20] = buf[42];
                aa[21] = buf[44];
                aa[22] = buf[46];
                aa[23] = buf[48];
                aa[24] = buf[50];
                aa[25] = buf[52];
                aa[26] = buf[54];
                aa[27] = buf[56];
                aa[28] = buf[58];
                aa[29] = buf[60];
                aa[30] = buf[62];
                aa[31] = buf[64];
                aa[32] = buf[66];
                aa[33] = buf[68];
                aa[34] = buf[70];
                aa[35] = buf[72];
                aa[36] = buf[74];
                aa[37] = buf[76];
                aa[38] = buf[78];
                aa[39] = buf[80];
                aa[40] = buf[82];
                aa[41] = buf[84];
                aa[42] = buf[86];
                aa[43] = buf[88];
                aa[44] = buf[90];
                aa[45] = buf[92];
                aa[46] = buf[94];
                aa[47] = buf[96];
                aa[48] = buf[98];
                aa[49] = buf[100];
                aa[50] = buf[102];
                aa[51] = buf[104];
                aa[52] = buf[106];
                aa[53] = buf[108];
                aa[54] = buf[110];
                aa[55] = buf[112];
                aa[56] = buf[114];
                aa[57] = buf[116];
                aa[58] = buf[118];
                aa[59] = buf[120];
                aa[60] = buf[122];
                aa[61] = buf[124];
                aa[62] = buf[126];
                aa[63] = buf[128];
                aa[64] = buf[130];
                aa[65] = buf[132];
                aa[66] = buf[134];
                aa[67] = buf[136];
                aa[68] = buf[138];
                aa[69] = buf[140];
                aa[70] = buf[142];
                aa[71] = buf[144];
                aa[72] = buf[146];
                aa[73] = buf[148];
                aa[74] = buf[150];
                aa[75] = buf[152];
                aa[76] = buf[154];
                aa[77] = buf[156];
                aa[78] = buf[158];
                aa[79] = buf[160];
                aa[80] = buf[162];
                aa[81] = buf[164];
                aa[82] = buf[166];
                aa[83] = buf[168];
                aa[84] = buf[170];
                aa[85] = buf[172];
                aa[86] = buf[174];
                aa[87] = buf[176];
                aa[88] = buf[178];
                aa[89] = buf[180];
                aa[90] = buf[182];
                aa[91] = buf[184];
                aa[92] = buf[186];
                aa[93] = buf[188];
                aa[94] = buf[190];
                aa[95] = buf[192];
                aa[96] = buf[194];
                aa[97] = buf[196];
                aa[98] = buf[198];
                aa[99] = buf[200];
                aa[100] = buf[202];
                aa[101] = buf[204];
                aa[102] = buf[206];
                aa[103] = buf[208];
                aa[104] = buf[210];
                aa[105] = buf[212];
                aa[106] = buf[214];
                aa[107] = buf[216];
                aa[108] = buf[218];
                aa[109] = buf[220];
                aa[110] = buf[222];
                aa[111] = buf[224];
                aa[112] = buf[226];
                aa[113] = buf[228];
                aa[114] = buf[230];
                aa[115] = buf[232];
                aa[116] = buf[234];
                aa[117] = buf[236];
                aa[118] = buf[238];
                aa[119] = buf[240];
                aa[120] = buf[242];
                aa[121] = buf[244];
                aa[122] = buf[246];
                aa[123] = buf[248];
                aa[124] = buf[250];
                aa[125] = buf[252];
                aa[126] = buf[254];
                aa[127] = buf[256];
                aa[128] = buf[258];
                aa[129] = buf[260];
                aa[130] = buf[262];
                aa[131] = buf[264];
                aa[132] = buf[266];
                aa[133] = buf[268];
                aa[134] = buf[270];
                aa[135] = buf[272];
                aa[136] = buf[274];
                aa[137] = buf[276];
                aa[138] = buf[278];
                aa[139] = buf[280];
                aa[140] = buf[282];
                aa[141] = buf[284];
                aa[142] = buf[286];
                aa[143] = buf[288];
                aa[144] = buf[290];
                aa[145] = buf[292];
                aa[146] = buf[294];
                aa[147] = buf[296];
                aa[148] = buf[298];
                aa[149] = buf[300];
                aa[150] = buf[302];
                aa[151] = buf[304];
                aa[152] = buf[306];
                aa[153] = buf[308];
                aa[154] = buf[310];
                // Index 155 holds 1 here, so callers must read this last element before trusting
                // entries 0 to 154.
                aa[155] = valid;
                return aa;
            }
            else
            {
                // On a mismatch the same 155 data bytes are still copied in exactly the same
                // layout as the matching branch, with only the flag at index 155 set to 0; any
                // change to the layout has to be made in both branches.
                valid = 0;
                byte[] aa = new byte[156];
                aa[0] = buf[3];
                aa[1] = buf[4];
                aa[2] = buf[5];
                aa[3] = buf[8];
                aa[4] = buf[10];
                aa[5] = buf[12];
                aa[6] = buf[14];
                aa[7] = buf[16];
                aa[8] = buf[18];
                aa[9] = buf[20];
                aa[10] = buf[22];
                aa[11] = buf[24];
                aa[12] = buf[26];
                aa[13] = buf[28];
                aa[14] = buf[30];
                aa[15] = buf[32];
                aa[16] = buf[34];
                aa[17] = buf[36];
                aa[18] = buf[38];
                aa[19] = buf[40];
                aa[20] = buf[42];
                aa[21] = buf[44];
                aa[22] = buf[46];
                aa[23] = buf[48];
                aa[24] = buf[50];
                aa[25] = buf[52];
                aa[26] = buf[54];
                aa[27] = buf[56];
                aa[28] = buf[58];
                aa[29] = buf[60];
                aa[30] = buf[62];
                aa[31] = buf[64];
                aa[32] = buf[66];
                aa[33] = buf[68];
                aa[34] = buf[70];
                aa[35] = buf[72];
                aa[36] = buf[74];
                aa[37] = buf[76];
                aa[38] = buf[78];
                aa[39] = buf[80];
                aa[40] = buf[82];
                aa[41] = buf[84];
                aa[42] = buf[86];
                aa[43] = buf[88];
                aa[44] = buf[90];
                aa[45] = buf[92];
                aa[46] = buf[94];
                aa[47] = buf[96];
                aa[48] = buf[98];
                aa[49] = buf[100];
                aa[50] = buf[102];
                aa[51] = buf[104];
                aa[52] = buf[106];
                aa[53] = buf[108];
                aa[54] = buf[110];
                aa[55] = buf[112];
                aa[56] = buf[114];
                aa[57] = buf[116];
                aa[58] = buf[118];
                aa[59] = buf[120];
                aa[60] = buf[122];
                aa[61] = buf[124];
                aa[62] = buf[126];
                aa[63] = buf[128];
                aa[64] = buf[130];
                aa[65] = buf[132];
                aa[66] = buf[134];
                aa[67] = buf[136];
                aa[68] = buf[138];
                aa[69] = buf[140];
                aa[70] = buf[142];
                aa[71] = buf[144];
                aa[72] = buf[146];
                aa[73] = buf[148];
                aa[74] = buf[150];
                aa[75] = buf[152];
                aa[76] = buf[154];
                aa[77] = buf[156];
                aa[78] = buf[158];
                aa[79] = buf[160];
                aa[80] = buf[162];
                aa[81] = buf[164];
                aa[82] = buf[166];
                aa[83] = buf[168];
                aa[84] = buf[170];
                aa[85] = buf[172];
                aa[86] = buf[174];
                aa[87] = buf[176];
                aa[88] = buf[178];
                aa[89] = buf[180];
                aa[90] = buf[182];
                aa[91] = buf[184];
                aa[92] = buf[186];
                aa[93] = buf[188];
                aa[94] = buf[190];
                aa[95] = buf[192];
                aa[96] = buf[194];
                aa[97] = buf[196];
                aa[98] = buf[198];
                aa[99] = buf[200];
                aa[100] = buf[202];
                aa[101] = buf[204];
                aa[102] = buf[206];
                aa[103] = buf[208];
                aa[104] = buf[210];
                aa[105] = buf[212];
                aa[106] = buf[214];
                aa[107] = buf[216];
                aa[108] = buf[218];
                aa[109] = buf[220];
                aa[110] = buf[222];
                aa[111] = buf[224];
                aa[112] = buf[226];
                aa[113] = buf[228];
                aa[114] = buf[230];
                aa[115] = buf[232];
                aa[116] = buf[234];
                aa[117] = buf[236];
                aa[118] = buf[238];
                aa[119] = buf[240];
                aa[120] = buf[242];
                aa[121] = buf[244];
                aa[122] = buf[246];
                aa[123] = buf[248];
                aa[124] = buf[250];
                aa[125] = buf[252];
                aa[126] = buf[254];
                aa[127] = buf[256];
                aa[128] = buf[258];
                aa[129] = buf[260];
                aa[130] = buf[262];
                aa[131] = buf[264];
                aa[132] = buf[266];
                aa[133] = buf[268];
                aa[134] = buf[270];
                aa[135] = buf[272];
                aa[136] = buf[274];
                aa[137] = buf[276];
                aa[138] = buf[278];
                aa[139] = buf[280];
                aa[140] = buf[282];
                aa[141] = buf[284];
                aa[142] = buf[286];
                aa[143] = buf[288];
                aa[144] = buf[290];
                aa[145] = buf[292];
                aa[146] = buf[294];
                aa[147] = buf[296];
                aa[148] = buf[298];
                aa[149] = buf[300];
                aa[150] = buf[302];
                aa[151] = buf[304];
                aa[152] = buf[306];
                aa[153] = buf[308];
                aa[154] = buf[310];
                aa[155] = valid;
                return aa;
            }
        }

        /// <summary>
        /// Reads a 21-byte frame: bytes 0 to 18 are checked against the checksum in bytes 19 and
        /// 20. Every byte from 3 to 18 is returned, with none skipped, followed by the pass/fail
        /// flag.
        /// </summary>
        public byte[] ReceivedData_Analog(SerialPort port)
        {
            List<byte> id = new List<byte>();
            // Only positions 0 to 20 are used; anything past them in the same read is dropped with
            // this buffer.
            byte[] buf = new byte[30];
            // Same cap as the 313-byte reader, so Read asks for at most 30 bytes and leaves any
            // excess in the port.
            int n = Math.Min(port.BytesToRead, buf.Length);
            byte valid = 0;
            CommandSender expected = new CommandSender();
            // The returned count is ignored here too, so all 21 bytes must already be waiting or
            // the missing positions are read as zero.
            port.Read(buf, 0, n);
            // Nineteen bytes, 0 through 18, make up the checksummed span.
            id.Add(buf[0]);
            id.Add(buf[1]);
            id.Add(buf[2]);
            id.Add(buf[3]);
            id.Add(buf[4]);
            id.Add(buf[5]);
            id.Add(buf[6]);
            id.Add(buf[7]);
            id.Add(buf[8]);
            id.Add(buf[9]);
            id.Add(buf[10]);
            id.Add(buf[11]);
            id.Add(buf[12]);
            id.Add(buf[13]);
            id.Add(buf[14]);
            id.Add(buf[15]);
            id.Add(buf[16]);
            id.Add(buf[17]);
            id.Add(buf[18]);
            expected.CheckSum = CRC16.ComputeChecksum(id.ToArray());
            // Accepts only when the computed pair matches bytes 19 and 20 in order.
            if (expected.CheckSum[0] == buf[19] && expected.CheckSum[1] == buf[20])
            {
                valid = 1;
                // Seventeen entries: sixteen data bytes plus the flag at index 16.
                byte[] aa = new byte[17];
                // Entry k takes buf[3 + k], so entry 0 takes byte 3 and entry 15 takes byte 18.
                aa[0] = buf[3];
                aa[1] = buf[4];
                aa[2] = buf[5];
                aa[3] = buf[6];
                aa[4] = buf[7];
                aa[5] = buf[8];
                aa[6] = buf[9];
                aa[7] = buf[10];
                aa[8] = buf[11];
                aa[9] = buf[12];
                aa[10] = buf[13];
                aa[11] = buf[14];
                aa[12] = buf[15];
                aa[13] = buf[16];
                aa[14] = buf[17];
                aa[15] = buf[18];
                // Index 16 is 1 on this branch, so callers test aa[16] before using entries 0 to
                // 15.
                aa[16] = valid;
                return aa;
            }
            else
            {
                // A mismatch returns the same sixteen bytes in the same layout, with 0 at index
                // 16.
                valid = 0;
                byte[] aa = new byte[17];
                aa[0] = buf[3];
                aa[1] = buf[4];
                aa[2] = buf[5];
                aa[3] = buf[6];
                aa[4] = buf[7];
                aa[5] = buf[8];
                aa[6] = buf[9];
                aa[7] = buf[10];
                aa[8] = buf[11];
                aa[9] = buf[12];
                aa[10] = buf[13];
                aa[11] = buf[14];
                aa[12] = buf[15];
                aa[13] = buf[16];
                aa[14] = buf[17];
                aa[15] = buf[18];
                aa[16] = valid;
                return aa;
            }
        }

        /// <summary>
        /// Checks an eight-byte reply and returns only a yes or no: bytes 0 to 5 must produce the
        /// checksum in bytes 6 and 7, and byte 1 must equal 16. No data is handed back.
        /// </summary>
        public bool ReceivedData_Func16(SerialPort port)
        {
            List<byte> id = new List<byte>();
            // Only the first eight positions are ever filled or read.
            byte[] buf = new byte[50];
            CommandSender expected = new CommandSender();
            // Unlike the other readers, this asks for exactly 8 bytes instead of using
            // BytesToRead. SerialPort.Read returns once at least one byte is available and throws
            // TimeoutException if none arrives within ReadTimeout. The checks below look at
            // positions 0 to 7 whatever count came back.
            port.Read(buf, 0, 8);
            // The six bytes 0 to 5 form the checksummed span.
            id.Add(buf[0]);
            id.Add(buf[1]);
            id.Add(buf[2]);
            id.Add(buf[3]);
            id.Add(buf[4]);
            id.Add(buf[5]);
            expected.CheckSum = CRC16.ComputeChecksum(id.ToArray());
            // All three conditions must hold: a correct checksum with byte 1 equal to 3, for
            // example, still returns false, and so does byte 1 equal to 16 with any checksum
            // mismatch.
            if (expected.CheckSum[0] == buf[6] && expected.CheckSum[1] == buf[7] && buf[1] == 16)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>測試方法是否可用</summary>
        public void SendData(SerialPort port,byte[] data)
        {
            // Sends exactly the first 8 bytes of data; extra elements are ignored, and an array
            // shorter than 8 makes SerialPort.Write throw ArgumentException.
            port.Write(data, 0, 8);


        }
        /// <summary>
        /// Same pattern as SendData with a 41-byte frame: data must hold at least 41 bytes, and
        /// only those first 41 go out.
        /// </summary>
        public void Write_Multi(SerialPort port, byte[] data)
        {
            port.Write(data, 0, 41);
        }

        /// <summary>
        /// Sends the first 17 bytes of data; a shorter array makes SerialPort.Write throw
        /// ArgumentException.
        /// </summary>
        public void Write_Config(SerialPort port, byte[] data)
        {
            port.Write(data, 0, 17);
        }

        /// <summary>
        /// Sends the first 109 bytes of data, the largest fixed write here; data must be at least
        /// that long.
        /// </summary>
        public void Write_Type(SerialPort port, byte[] data)
        {
            port.Write(data, 0, 109);
        }
        /// <summary>
        /// Compares two arrays element by element through StructuralEqualityComparer, so two
        /// distinct arrays with the same length and the same bytes in the same order count as
        /// equal, where plain reference equality would not; arrays of different lengths compare
        /// unequal.
        /// </summary>
        private bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            return System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }

        #endregion
    }
}
