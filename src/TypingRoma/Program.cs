/*
 * Starts the Windows Forms message loop with a new MainForm window.
 */
using System;
using System.Windows.Forms;

namespace TypingRoma
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
