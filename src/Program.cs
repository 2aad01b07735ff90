using System;
using System.Windows.Forms;

namespace BrareLor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
        }
    }
}
