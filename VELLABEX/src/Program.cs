using System;
using System.Configuration;
using System.Windows.Forms;
using VELLABEX.Nabivalka.Common.NorvoDex;

namespace VELLABEX
{
    static class Program
    {
        /// <summary>
        /// Opens the dictionary whose menu item name is the one argument, such as mnItmOkrb.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new fDictionary(args[0], ConfigurationManager.ConnectionStrings["DatabaseConnectionString"].ConnectionString));
        }
    }
}
