/*
 * Starts the Windows Forms application with its main window and provides a helper that rounds to a
 * given number of decimal places.
 */
using System;
using System.Windows.Forms;
using CSGL12;

namespace Visualisierung_BSP2
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            roundN(-1.5149,3);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }

        /// <summary>
        /// Rounds half away from zero: -1.5149 with 3 digits becomes -1514.9, then -1515.4,
        /// truncates to -1515 and scales back to about -1.515.
        /// </summary>
        public static double roundN(double yNumber, int yDigits)

        {

          double intermediate = yNumber * Math.Pow(10, yDigits);

          intermediate = (long)(intermediate + (yNumber < 0 ? -0.5 : 0.5));

          return intermediate * Math.Pow(10, -yDigits);

        }
    }
}
