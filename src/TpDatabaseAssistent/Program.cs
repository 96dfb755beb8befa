/*
 * Checks that there is exactly one argument and that it names a known assistant flow, then shows
 * that flow's form as a modal dialog and turns the dialog's result into the exit code.
 */
namespace TellaLin.Flow
{
    using System;
    using System.Windows.Forms;
    using PrilaVia.Windows;

    /// <summary>
    /// The database assistant: TpDatabaseAssistent.exe create|open|validate|update|adduser.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1 || Array.IndexOf(AssistentFlows.Names, args[0]) < 0)
            {
                Console.Error.WriteLine("Usage: TpDatabaseAssistent.exe " + string.Join("|", AssistentFlows.Names));
                // Exit code 2 marks wrong usage, so a caller can tell it apart from a cancelled
                // assistant (1) and a completed one (0).
                return 2;
            }
            Application.EnableVisualStyles();
            using (AssistentForm assistent = AssistentFlows.Create(args[0]))
            {
                return assistent.ShowDialog() == DialogResult.OK ? 0 : 1;
            }
        }
    }
}
