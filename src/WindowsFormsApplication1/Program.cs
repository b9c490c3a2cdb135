using System;
using System.Windows.Forms;
using PH_08;
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Entry point: builds the form and its controller before starting the message loop, so the
    /// form always has a controller to call.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The controller must exist before Application.Run, because the form only learns its
            // controller through SetController.
            Form1 view = new Form1();  //直接顯示view會找不到controller
            // The constructor registers itself with the view.
            new MainController(view);
            Application.Run(view);

        }
    }
}
