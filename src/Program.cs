using System;
using System.Windows.Forms;

namespace BrareLor
{
    static class Program
    {
        /// <summary>
        /// Initialises the program once, in the language chosen last time, then runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            cVersion.mInit();
            cCalc.mInit();
            cT.Init(cParameters.mGetParameter("Langue", "Fra"));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FPrincipal());
        }
    }
}
