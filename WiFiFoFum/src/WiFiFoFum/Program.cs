/*
 * Runs Form1's message loop on the startup thread until exit.
 */
namespace WiFiFoFum
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        [MTAThread]
        static void Main()
        {
            // Returns only after Form1 closes, ending the process.
            Application.Run(new Form1());
        }
    }
}
