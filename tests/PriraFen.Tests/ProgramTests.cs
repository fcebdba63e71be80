using System;
using System.Diagnostics;
using System.IO;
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
            string above = Path.GetDirectoryName(startup);
            string zip = Path.Combine(startup, "UpdateVariComplex.zip");
            string updater = Path.Combine(above, "VariUpdate.exe");
            string log = Path.Combine(above, "VariUpdate.log");
            File.Delete(log);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VariUpdate.exe"), updater, true);
            try
            {
                Assert.False(Updater.InstallUpdates());
                File.WriteAllText(zip, "");
                Assert.True(Updater.InstallUpdates());
                for (int i = 0; i < 100 && !File.Exists(log); i++)
                    Thread.Sleep(100);
                string[] args = File.ReadAllText(log).Trim().Split('|');
                Assert.Equal(new[] { "VariComplex", "1.0.0", Application.ExecutablePath, "install" }, args);
            }
            finally
            {
                File.Delete(zip);
                File.Delete(updater);
                File.Delete(log);
            }
        }
    }
}
