using System;
using System.Windows.Forms;

namespace BelsaTor
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment; Run returns once the form closes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new SelfUpdateForm());
        }
    }
}
