using System;
using System.IO;
using System.Windows.Forms;
using BelsaTor.Properties;

namespace BelsaTor
{
    public partial class SelfUpdateForm : Form
    {
        private readonly Timer PlaceboTimer;
        private readonly DateTime DeadmanTime;
        private string ArgsForRestart = null;
        private readonly string TempDir;
        private readonly string Restart;
        private bool ImmediateMode = false;

        /// <summary>
        /// Relaunch target comes from the first argument and up to five more; with no arguments
        /// nothing is relaunched.
        /// </summary>
        public SelfUpdateForm()
        {
            try
            {
                InitializeComponent();

                PlaceboTimer = new Timer();
                PlaceboTimer.Interval = 500;
                PlaceboTimer.Tick += PlaceboTimer_Tick;

                if (Environment.GetCommandLineArgs().Length > 1)
                {
                    Restart = Environment.GetCommandLineArgs()[1];
                    // A leading "IMMEDIATE" makes a hidden run that quits on its first tick. The
                    // prefix is cut off, so "IMMEDIATE/x/run.sh" relaunches /x/run.sh.
                    if (Restart.StartsWith("IMMEDIATE"))
                    {
                        ImmediateMode = true;
                        Visible = false;
                        Restart = Restart.Substring("IMMEDIATE".Length);
                        PlaceboTimer.Interval = 200;
                        labelText.Visible = false;
                    }
                    else
                    {
                        Visible = true;
                    }

                    // Entries 2 to 6 are joined with single spaces. With more than seven entries
                    // in all, none is passed on and ArgsForRestart stays null.
                    if (Environment.GetCommandLineArgs().Length == 3)
                        ArgsForRestart = Environment.GetCommandLineArgs()[2];
                    else
                    if (Environment.GetCommandLineArgs().Length == 4)
                        ArgsForRestart = Environment.GetCommandLineArgs()[2] + " " + Environment.GetCommandLineArgs()[3];
                    else
                    if (Environment.GetCommandLineArgs().Length == 5)
                        ArgsForRestart = Environment.GetCommandLineArgs()[2] + " " + Environment.GetCommandLineArgs()[3] + " " + Environment.GetCommandLineArgs()[4];
                    else
                    if (Environment.GetCommandLineArgs().Length == 6)
                        ArgsForRestart = Environment.GetCommandLineArgs()[2] + " " + Environment.GetCommandLineArgs()[3] + " " + Environment.GetCommandLineArgs()[4] + " " + Environment.GetCommandLineArgs()[5];
                    else
                    if (Environment.GetCommandLineArgs().Length == 7)
                        ArgsForRestart = Environment.GetCommandLineArgs()[2] + " " + Environment.GetCommandLineArgs()[3] + " " + Environment.GetCommandLineArgs()[4] + " " + Environment.GetCommandLineArgs()[5] + " " + Environment.GetCommandLineArgs()[6];
                }
                else
                {
                    Restart = null;
                }

                PlaceboTimer.Enabled = true;

                // Quits and relaunches 30 seconds after start even if no stop file ever appears.
                DeadmanTime = DateTime.Now.AddSeconds(30);
                // Progress and stop files are looked for next to this executable.
                TempDir = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);
            }
            catch
            {
                // MinValue makes the first tick quit, so TempDir, still null here, is never used.
                DeadmanTime = DateTime.MinValue;
                PlaceboTimer.Enabled = true;
            }
        }

        private void PlaceboTimer_Tick(object sender, EventArgs e)
        {
            if (ImmediateMode)
            {
                PlaceboTimer.Enabled = false;
                Quit();
                return;
            }

            if (DateTime.Now > DeadmanTime)
            {
                Quit();
            }
            else
            {
                pbPlacebo.Visible = true;
                // Steps 0, 10, ... 90 and wraps to 0; this bar shows only activity, not progress.
                pbPlacebo.Value = (pbPlacebo.Value + 10) % 100;

                progressBar1.Visible = true;
                try
                {
                    // A stop file ends the wait before the 30 seconds are up.
                    if (File.Exists(Path.Combine(TempDir, "HRUPPROG.DIE.NOW")))
                    {
                        Quit();
                        return;
                    }

                    // A missing file, text that is not an integer or a value the bar rejects all
                    // fall into the empty catch, so the last shown value stays.
                    progressBar1.Value = int.Parse(File.ReadAllText(Path.Combine(TempDir, "HRUPPROG.TXT")).Trim());
                }
                catch
                {
                }
            }
        }

        private void Quit()
        {
            try
            {
                // Stops the timer first so no later tick calls Quit again before the form closes.
                if (PlaceboTimer != null) PlaceboTimer.Enabled = false;

                if (Restart != null)
                {
                    var startInfo = new System.Diagnostics.ProcessStartInfo(Restart);
                    if (ArgsForRestart != null) startInfo.Arguments = ArgsForRestart;
                    // The relaunched program runs in its own folder, not in this one.
                    startInfo.WorkingDirectory = Path.GetDirectoryName(Restart);

                    // execute the command that is assigned to varible startInfo
                    System.Diagnostics.Process.Start(startInfo);
                }
            }
            catch
            {

            }
            // Reached even when the start fails, so the window always closes; closing the main
            // form ends Application.Run.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
