// Stand-in for BigBox: starts the window with the games of the file named by the first argument.
using System;
using System.Windows;

namespace BigBox
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            new Application().Run(new MainWindow(Game.Load(args[0])));
        }
    }
}
