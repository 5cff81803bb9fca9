using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Hirez.Launcher.Controls;
using Xunit;

namespace BelsaTor.Tests
{
    // The window always opens in the screen's centre, so these tests stay in one class and run one at a time.
    public class SelfUpdateFormTests : IDisposable
    {
        private readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string Script;
        private Process Updater;

        public SelfUpdateFormTests()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "prog"));
            // The exe is copied so its folder, where the form looks for HRUPPROG files, is this
            // test's own directory.
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                if (Path.GetFileName(file).StartsWith("BelsaTor.exe") || Path.GetFileName(file).StartsWith("System."))
                    File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)));
            Script = Path.Combine(Dir, "prog", "run.sh");
            // Writes arguments and working directory to a temporary file, then renames it, so
            // Relaunched never reads a half-written out.txt.
            File.WriteAllText(Script, "#!/bin/sh\necho \"$*|$PWD\" > " + Dir + "/out.tmp && mv " + Dir + "/out.tmp " + Dir + "/out.txt\n");
            // The script must be executable to be started directly.
            Process.Start("chmod", "+x " + Script).WaitForExit();
        }

        public void Dispose()
        {
            // A form that never closed would otherwise outlive its directory.
            if (Updater != null && !Updater.HasExited) Updater.Kill();
            Directory.Delete(Dir, true);
        }

        [Fact]
        public void LowerBarShowsPercentFromFileAndKeepsItWhenFileHoldsNoNumber()
        {
            File.WriteAllText(Path.Combine(Dir, "HRUPPROG.TXT"), "60\n");
            Run("");
            Assert.True(WaitFor(() => LowerBarPercent() == 60, 10));
            // Not a number, so parsing fails; the bar must keep 60 over the next three 500 ms
            // ticks.
            File.WriteAllText(Path.Combine(Dir, "HRUPPROG.TXT"), "done");
            Thread.Sleep(1500);
            Assert.Equal(60, LowerBarPercent());
            Stop();
            Assert.True(Updater.WaitForExit(5000));
        }

        [Fact]
        public void StopFileClosesWindowAndRelaunchesProgramInItsFolder()
        {
            Run(Script + " a");
            Thread.Sleep(2000);
            Assert.False(Updater.HasExited);
            Stop();
            Assert.True(Updater.WaitForExit(5000));
            Assert.Equal("a|" + Path.Combine(Dir, "prog"), Relaunched());
        }

        [Fact]
        public void ClosesAndRelaunchesThirtySecondsAfterStartWithoutStopFile()
        {
            Run(Script + " a b");
            // Still open at 25 s and gone by 35 s, which brackets the 30-second limit.
            Thread.Sleep(25000);
            Assert.False(Updater.HasExited);
            Assert.True(Updater.WaitForExit(10000));
            Assert.Equal("a b|" + Path.Combine(Dir, "prog"), Relaunched());
        }

        [Fact]
        public void ImmediateModeClosesAtOnceAndRelaunches()
        {
            // The prefix is glued to the path, as the form expects in its first argument.
            Run("IMMEDIATE" + Script + " a b c");
            Assert.True(Updater.WaitForExit(10000));
            Assert.Equal("a b c|" + Path.Combine(Dir, "prog"), Relaunched());
        }

        /// <summary>
        /// With no program, and with one that cannot start, the stop file must still close the
        /// window.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("/nonexistent/program a")]
        public void WithoutProgramClosesOnStopFile(string args)
        {
            Run(args);
            Thread.Sleep(2000);
            Assert.False(Updater.HasExited);
            Stop();
            Assert.True(Updater.WaitForExit(5000));
        }

        [Fact]
        public void ImageProgressBarDrawsBitmapOnOverValuePercentOfItsWidth()
        {
            using (var off = new Bitmap(100, 10))
            using (var on = new Bitmap(100, 10))
            using (var drawn = new Bitmap(200, 10))
            using (var bar = new ImageProgressBar { BitmapOff = off, BitmapOn = on, Size = new Size(200, 10), Value = 30 })
            {
                using (var g = Graphics.FromImage(off)) g.Clear(Color.Red);
                using (var g = Graphics.FromImage(on)) g.Clear(Color.Lime);
                bar.DrawToBitmap(drawn, new Rectangle(0, 0, 200, 10));
                // Value 30 on a 200-pixel control fills x 0 to 59, so x 55 is the on colour and x
                // 65 the off colour.
                Assert.Equal(Color.Lime.ToArgb(), drawn.GetPixel(55, 5).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(65, 5).ToArgb());
            }
        }

        private void Run(string args)
        {
            // The argument string is split on spaces, so each word becomes its own command-line
            // entry.
            Updater = Process.Start(new ProcessStartInfo("mono", Path.Combine(Dir, "BelsaTor.exe") + " " + args) { UseShellExecute = false });
        }

        private void Stop()
        {
            File.WriteAllText(Path.Combine(Dir, "HRUPPROG.DIE.NOW"), "");
        }

        private string Relaunched()
        {
            string path = Path.Combine(Dir, "out.txt");
            return WaitFor(() => File.Exists(path), 5) ? File.ReadAllText(path).Trim() : null;
        }

        // Mono scales the window to its font, so the lower bar is found on the screen: the lowest row that is not black under its centre.
        private static int LowerBarPercent()
        {
            var screen = Screen.PrimaryScreen.Bounds;
            using (var shot = new Bitmap(screen.Width, screen.Height))
            {
                using (var g = Graphics.FromImage(shot)) g.CopyFromScreen(Point.Empty, Point.Empty, screen.Size);
                Func<int, int, bool> black = (x, y) => shot.GetPixel(x, y).ToArgb() == Color.Black.ToArgb();
                // Walks up from the bottom past black rows, then 3 rows further so the row lies
                // inside the bar; -1 if that row is black.
                int row = screen.Height - 1, left = screen.Width / 2, right = left;
                while (row > 3 && black(left, row)) row--;
                row -= 3;
                if (black(left, row)) return -1;
                while (!black(left - 1, row)) left--;
                while (!black(right + 1, row)) right++;
                // The off colour is sampled two pixels in from the right end; the filled part ends
                // where it first appears.
                Color off = shot.GetPixel(right - 2, row);
                int edge = left + 2;
                while (edge < right && shot.GetPixel(edge, row) != off) edge++;
                // Example: left 100, right 300, edge 220 gives 60.
                return (int)Math.Round(100.0 * (edge - left) / (right - left));
            }
        }

        private static bool WaitFor(Func<bool> condition, int seconds)
        {
            // Polls every 100 ms; false once the limit passes with the condition still unmet.
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(100);
            }
            return true;
        }
    }
}
