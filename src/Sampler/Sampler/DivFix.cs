/*
 * Runs DivFix++.exe from the application's startup folder on the given AVI file, with no window,
 * and blocks until it exits.
 */
using System.Windows.Forms;
using System.Diagnostics;

namespace Sampler
{
    class DivFix
    {
        public static void DivFixProcess(string aviFile, string aviFileDir)
        {
            Process p = new Process();
            p.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, "DivFix++.exe");
            // Quotes keep a path with spaces as one argument.
            p.StartInfo.Arguments = "-i \"" + aviFile + "\"";
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.Start();
            p.WaitForExit();
            p.Close();
        }
    }
}
