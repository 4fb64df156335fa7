/*
 * Starts the Windows Forms application: turns off compatible text rendering by default, then runs
 * a tensai_form as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace gamelist
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new tensai_form());
        }
        public static void generateXML()
        {
        }
    }
}
