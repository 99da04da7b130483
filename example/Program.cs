using System;
using System.Windows.Forms;
using DAQNavi_Property_Assistant;

namespace Example
{
    /// <summary>
    /// Opens the dialog, optionally with the six values that a previous run printed, and prints
    /// the composed text and the six values after OK.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            main dialog = new main();
            if (args.Length == 6)
            {
                dialog.Config.FunctionName = args[0];
                dialog.Config.DeviceDescription = args[1];
                dialog.Config.ModuleIndex = args[2];
                dialog.Config.PropertyName = args[3];
                dialog.Config.PropertyValue1 = args[4];
                dialog.Config.PropertyValue2 = args[5];
            }
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return 1;
            }
            Console.WriteLine(dialog.PropertyValue);
            Console.WriteLine(dialog.Config.FunctionName);
            Console.WriteLine(dialog.Config.DeviceDescription);
            Console.WriteLine(dialog.Config.ModuleIndex);
            Console.WriteLine(dialog.Config.PropertyName);
            Console.WriteLine(dialog.Config.PropertyValue1);
            Console.WriteLine(dialog.Config.PropertyValue2);
            return 0;
        }
    }
}
