/*
 * Checks two static helpers without opening the main window. Updater.InstallUpdates launches an
 * updater from the folder above the program's, and only when an update archive also lies in the
 * program's folder. ImageEncoder lists the image encoders as a file-dialog filter and saves a
 * bitmap in the format its extension names; a click on a pnlIterations panel's slider must change
 * the next JPEG written.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PriraFen.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void InstallUpdatesStartsTheUpdaterOnlyWithBothFiles()
        {
            string startup = Application.StartupPath;
            // The updater lives one folder above the startup path, and the update archive in the
            // startup path itself.
            string above = Path.GetDirectoryName(startup);
            string zip = Path.Combine(startup, "UpdateVariComplex.zip");
            string updater = Path.Combine(above, "VariUpdate.exe");
            string log = Path.Combine(above, "VariUpdate.log");
            File.Delete(log);
            // The updater copied from the test output writes its arguments, joined by |, to the
            // log beside it, which the test reads.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VariUpdate.exe"), updater, true);
            try
            {
                // Only the updater exists yet, so nothing starts.
                Assert.False(Updater.InstallUpdates());
                // An empty archive is enough, since only its presence is tested before the launch.
                File.WriteAllText(zip, "");
                Assert.True(Updater.InstallUpdates());
                // The updater runs as its own process, so the test waits up to about ten seconds
                // for the log.
                for (int i = 0; i < 100 && !File.Exists(log); i++)
                    Thread.Sleep(100);
                string[] args = File.ReadAllText(log).Trim().Split('|');
                // The arguments are a name, a version, the program's own path and the install
                // command.
                Assert.Equal(new[] { "VariComplex", "1.0.0", Application.ExecutablePath, "install" }, args);
            }
            finally
            {
                File.Delete(zip);
                File.Delete(updater);
                File.Delete(log);
            }
        }

        [Fact]
        public void ImageEncoderGivesAFileDialogFilterAndSavesByExtension()
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = ImageEncoder.GetEncoders();
                // The filter alternates description and pattern, and each description ends with
                // its pattern in parentheses.
                string[] parts = dialog.Filter.Split('|');
                for (int i = 0; i < parts.Length; i += 2)
                    Assert.EndsWith("(" + parts[i + 1] + ")", parts[i]);
                Assert.Contains("PNG Bilder (*.png)", parts);
            }
            string folder = Path.Combine(Path.GetTempPath(), "encoder-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            try
            {
                using (var bitmap = new Bitmap(8, 8))
                {
                    Assert.True(ImageEncoder.SaveImage(bitmap, Path.Combine(folder, "a.png")));
                    Assert.True(ImageEncoder.SaveImage(bitmap, Path.Combine(folder, "a.jpg")));
                    // A name without an extension picks no encoder.
                    Assert.False(ImageEncoder.SaveImage(bitmap, Path.Combine(folder, "noextension")));

                    // The user clicks the quality slider's track near its left end.
                    using (var quality = new pnlIterations())
                    {
                        var slider = (ICScrollbar) quality.Controls[0];
                        // A left press and release at x 20 on the slider's track, near its left
                        // end.
                        var click = new MouseEventArgs(MouseButtons.Left, 1, 20, 8, 0);
                        foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                            typeof(ICScrollbar).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(slider, new object[] { click });
                        Assert.True(ImageEncoder.SaveImage(bitmap, Path.Combine(folder, "low.jpg")));
                    }
                }
                // The files begin with the PNG and JPEG signatures, so the format followed the
                // extension; the low-quality JPEG must differ from the first.
                Assert.Equal(new byte[] { 0x89, 0x50 }, File.ReadAllBytes(Path.Combine(folder, "a.png")).Take(2));
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(Path.Combine(folder, "a.jpg")).Take(2));
                Assert.NotEqual(File.ReadAllBytes(Path.Combine(folder, "a.jpg")), File.ReadAllBytes(Path.Combine(folder, "low.jpg")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
