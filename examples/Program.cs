/*
 * Starts the example by turning on visual styles and running SampleForm as the main window until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace Norroto.West.Example
{
    /// <summary>
    /// 例の起動
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new SampleForm());
        }
    }
}
