// Stand-in for VariUpdate.exe, the outside updater that Updater.InstallUpdates starts from the
// folder above the program. It installs nothing: it records the arguments it was started with,
// one line a start, in VariUpdate.log beside itself.
using System;
using System.IO;

static class VariUpdate
{
    static void Main(string[] args)
    {
        File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VariUpdate.log"),
                           string.Join(" ", args) + Environment.NewLine);
    }
}
