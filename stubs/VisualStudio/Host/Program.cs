// Stands in for starting Visual Studio (devenv) with WSRRPackage installed:
//   VisualStudio.Host.exe <solutionFolder> [selected files...]
// The package's per-user data folder is Visual Studio's, under this user's local application data.
using System;
using System.IO;
using System.Windows.Forms;

namespace VisualStudio.Host
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string solutionFolder = args.Length > 0 ? args[0] : null;
            string[] selectedFiles = new string[Math.Max(args.Length - 1, 0)];
            if (selectedFiles.Length > 0)
            {
                Array.Copy(args, 1, selectedFiles, 0, selectedFiles.Length);
            }
            string userLocalDataPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "VisualStudio", "8.0");

            Application.EnableVisualStyles();
            Application.Run(new MainWindow(solutionFolder, selectedFiles, userLocalDataPath));
        }
    }
}
