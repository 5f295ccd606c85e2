using PondCore;
using System;
using System.Windows;

namespace Pond
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The core starts before the window exists; MainWindow stops it when closed.
            CoreManager.Init();
            CoreManager.Start();

            Application app = new Application();

            app.Run(new MainWindow());
        }
    }
}
