/*
 * Declares the state of a Windows Forms window that also implements IFormView. Its private fields
 * reference buttons, labels, group boxes, a list box, a text box, a picture box, a tab control
 * with four pages, and three sets of combo boxes named Pair, In and Out, each numbered 1 to 50
 * without gaps. The form also keeps a MainController reference, a slave address string and a
 * master timeout byte array. Its Dispose override releases the components container before handing
 * over to the base form.
 */
using System.IO.Ports;
using System.Timers;
using System.Windows.Forms;
using PH_08.Properties;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form, IFormView
    {
        /// <summary>
        /// Each control field is a reference only: it is null by default until assigned. Being
        /// private, it is reachable only from Form1's own partial declarations.
        /// </summary>
        private Button button1;
        private ComboBox comboBox1;
        private ListBox listBox1;
        private Label label1;
        private ComboBox comboBox2;
        private Label label2;
        private Label label3;
        private Label label4;
        private ComboBox comboBox3;
        private ComboBox comboBox4;
        private Button button2;
        private Button button3;
        private Label label5;
        private GroupBox groupBox1;
        private ComboBox comboBox7;
        private Label label16;
        private ComboBox comboBox8;
        private Label label17;
        private ComboBox comboBox9;
        private Label label18;
        private GroupBox groupBox4;
        private Label label20;
        private ComboBox comboBox11;
        private Button button7;
        private PictureBox pictureBox1;
        private GroupBox groupBox2;
        private Label label25;
        private Label label24;
        private Label label23;
        private Label label22;
        private Label label21;
        private Label label15;
        private Label label14;
        /// <summary>
        /// The Pair combo boxes are separate fields, not an array, and are declared out of numeric
        /// order (Pair3, Pair4, Pair8, Pair7 and so on). Code that handles the set must go by the
        /// number in each name rather than by field order, and needs one statement per box or a
        /// lookup by name.
        /// </summary>
        private ComboBox Pair3;
        private ComboBox Pair4;
        private ComboBox Pair8;
        private ComboBox Pair7;
        private ComboBox Pair6;
        private ComboBox Pair2;
        private ComboBox Pair1;
        private Label label26;
        private ComboBox Pair5;
        private Button button5;
        private ComboBox Pair10;
        private ComboBox Pair9;
        private Label label8;
        private Label label9;
        /// <summary>
        /// Four TabPage fields belong with this tab control: Config, tabPage2, tabPage3 and
        /// tabPage4.
        /// </summary>
        private TabControl tabControl1;
        private TabPage Config;
        private TabPage tabPage2;
        private ComboBox Pair36;
        private ComboBox Pair35;
        private Label label30;
        private Label label31;
        private ComboBox Pair31;
        private ComboBox Pair29;
        private ComboBox Pair30;
        private ComboBox Pair34;
        private ComboBox Pair28;
        private ComboBox Pair27;
        private ComboBox Pair33;
        private Label label32;
        private Label label33;
        private ComboBox Pair32;
        private Label label34;
        private Label label35;
        private Label label36;
        private Label label37;
        private Label label38;
        private Label label39;
        private ComboBox Pair23;
        private ComboBox Pair22;
        private Label label6;
        private Label label7;
        private ComboBox Pair18;
        private ComboBox Pair16;
        private ComboBox Pair17;
        private ComboBox Pair21;
        private ComboBox Pair15;
        private ComboBox Pair14;
        private ComboBox Pair20;
        private Label label10;
        private Label label11;
        private ComboBox Pair19;
        private Label label12;
        private Label label13;
        private Label label19;
        private Label label27;
        private Label label28;
        private Label label29;
        private ComboBox Pair50;
        private Label label59;
        private ComboBox Pair39;
        private Label label56;
        private ComboBox Pair26;
        private Label label57;
        private ComboBox Pair13;
        private Label label58;
        private ComboBox Pair38;
        private ComboBox Pair37;
        private Label label50;
        private Label label51;
        private ComboBox Pair25;
        private ComboBox Pair24;
        private Label label52;
        private Label label53;
        private ComboBox Pair12;
        private ComboBox Pair11;
        private Label label54;
        private Label label55;
        private ComboBox Pair49;
        private ComboBox Pair48;
        private Label label40;
        private Label label41;
        private ComboBox Pair44;
        private ComboBox Pair42;
        private ComboBox Pair43;
        private ComboBox Pair47;
        private ComboBox Pair41;
        private ComboBox Pair40;
        private ComboBox Pair46;
        private Label label42;
        private Label label43;
        private ComboBox Pair45;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label label47;
        private Label label48;
        private Label label49;
        private TabPage tabPage3;
        private GroupBox groupBox3;
        /// <summary>
        /// The In set follows the same scheme as the Pair set. It has fifty separate fields
        /// numbered 1 to 50, declared out of numeric order.
        /// </summary>
        private ComboBox In50;
        private Button button4;
        private Label label60;
        private ComboBox In39;
        private Label label61;
        private ComboBox In26;
        private Label label62;
        private ComboBox In13;
        private Label label63;
        private ComboBox In38;
        private ComboBox In37;
        private Label label64;
        private Label label65;
        private ComboBox In25;
        private ComboBox In24;
        private Label label66;
        private Label label67;
        private ComboBox In12;
        private ComboBox In11;
        private Label label68;
        private Label label69;
        private ComboBox In49;
        private ComboBox In48;
        private Label label70;
        private Label label71;
        private ComboBox In44;
        private ComboBox In42;
        private ComboBox In43;
        private ComboBox In47;
        private ComboBox In41;
        private ComboBox In40;
        private ComboBox In46;
        private Label label72;
        private Label label73;
        private ComboBox In45;
        private Label label74;
        private Label label75;
        private Label label76;
        private Label label77;
        private Label label78;
        private Label label79;
        private ComboBox In36;
        private ComboBox In35;
        private Label label80;
        private Label label81;
        private ComboBox In31;
        private ComboBox In29;
        private ComboBox In30;
        private ComboBox In34;
        private ComboBox In28;
        private ComboBox In27;
        private ComboBox In33;
        private Label label82;
        private Label label83;
        private ComboBox In32;
        private Label label84;
        private Label label85;
        private Label label86;
        private Label label87;
        private Label label88;
        private Label label89;
        private ComboBox In23;
        private ComboBox In22;
        private Label label90;
        private Label label91;
        private ComboBox In18;
        private ComboBox In16;
        private ComboBox In17;
        private ComboBox In21;
        private ComboBox In15;
        private ComboBox In14;
        private ComboBox In20;
        private Label label92;
        private Label label93;
        private ComboBox In19;
        private Label label94;
        private Label label95;
        private Label label96;
        private Label label97;
        private Label label98;
        private Label label99;
        private ComboBox In10;
        private ComboBox In9;
        private Label label100;
        private Label label101;
        private ComboBox In5;
        private ComboBox In3;
        private ComboBox In4;
        private ComboBox In8;
        private ComboBox In2;
        private ComboBox In1;
        private ComboBox In7;
        private Label label102;
        private Label label103;
        private ComboBox In6;
        private Label label104;
        private Label label105;
        private Label label106;
        private Label label107;
        private Label label108;
        private Label label109;
        private TabPage tabPage4;
        private GroupBox groupBox5;
        /// <summary>
        /// The Out set repeats the numbering of the In and Pair sets, 1 to 50 with no gaps. A box
        /// with a given number in one set can be matched to the box with the same number in another
        /// set by name.
        /// </summary>
        private ComboBox Out50;
        private Button button6;
        private Label label110;
        private ComboBox Out39;
        private Label label111;
        private ComboBox Out26;
        private Label label112;
        private ComboBox Out13;
        private Label label113;
        private ComboBox Out38;
        private ComboBox Out37;
        private Label label114;
        private Label label115;
        private ComboBox Out25;
        private ComboBox Out24;
        private Label label116;
        private Label label117;
        private ComboBox Out12;
        private ComboBox Out11;
        private Label label118;
        private Label label119;
        private ComboBox Out49;
        private ComboBox Out48;
        private Label label120;
        private Label label121;
        private ComboBox Out44;
        private ComboBox Out42;
        private ComboBox Out43;
        private ComboBox Out47;
        private ComboBox Out41;
        private ComboBox Out40;
        private ComboBox Out46;
        private Label label122;
        private Label label123;
        private ComboBox Out45;
        private Label label124;
        private Label label125;
        private Label label126;
        private Label label127;
        private Label label128;
        private Label label129;
        private ComboBox Out36;
        private ComboBox Out35;
        private Label label130;
        private Label label131;
        private ComboBox Out31;
        private ComboBox Out29;
        private ComboBox Out30;
        private ComboBox Out34;
        private ComboBox Out28;
        private ComboBox Out27;
        private ComboBox Out33;
        private Label label132;
        private Label label133;
        private ComboBox Out32;
        private Label label134;
        private Label label135;
        private Label label136;
        private Label label137;
        private Label label138;
        private Label label139;
        private ComboBox Out23;
        private ComboBox Out22;
        private Label label140;
        private Label label141;
        private ComboBox Out18;
        private ComboBox Out16;
        private ComboBox Out17;
        private ComboBox Out21;
        private ComboBox Out15;
        private ComboBox Out14;
        private ComboBox Out20;
        private Label label142;
        private Label label143;
        private ComboBox Out19;
        private Label label144;
        private Label label145;
        private Label label146;
        private Label label147;
        private Label label148;
        private Label label149;
        private ComboBox Out10;
        private ComboBox Out9;
        private Label label150;
        private Label label151;
        private ComboBox Out5;
        private ComboBox Out3;
        private ComboBox Out4;
        private ComboBox Out8;
        private ComboBox Out2;
        private ComboBox Out1;
        private ComboBox Out7;
        private Label label152;
        private Label label153;
        private ComboBox Out6;
        private Label label154;
        private Label label155;
        private Label label156;
        private Label label157;
        private Label label158;
        private Label label159;
        private Label label160;
        /// <summary>
        /// This field is the only TextBox the form declares. Any free-text entry on the form
        /// therefore goes through this field rather than through a combo box.
        /// </summary>
        private TextBox textBox1;
        private Label label161;
        /// <summary>
        /// Set by SetController, which MainController's constructor calls with itself.
        /// </summary>
        private MainController _mainController;
        /// <summary>
        /// The slave address is kept as text, not as a number, and starts as "0". Any numeric use
        /// needs a parse step; the initial value parses to zero.
        /// </summary>
        private string Slave_Addr ="0";
        /// <summary>
        /// The master timeout that Write Config last parsed, as BitConverter's bytes, low byte first.
        /// </summary>
        private byte[] Master_Timeout = new byte[1] { 0x00 };

        /// <summary>
        /// This follows the standard Windows Forms dispose pattern. disposing is true when
        /// Dispose() is called explicitly and false when called from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed objects are touched only when disposing is true, because on the finalizer
            // path they may already have been finalized. The null check covers a form whose
            // components container was never created.
            if (disposing && components != null)
            {
                // Disposing the container releases the components it holds in one call.
                components.Dispose();
            }
            // This call must run on both paths, even when disposing is false or components is
            // null. Skipping it would leave the form's window handle and its child controls
            // unreleased.
            base.Dispose(disposing);
        }
    }
}
