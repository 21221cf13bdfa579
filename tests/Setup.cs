using System;
using System.IO;
using System.Runtime.CompilerServices;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
    // Every test keeps PlayerPrefs in its own temporary file, never in the working directory.
    [ModuleInitializer]
    internal static void Init()
    {
        string path = Path.Combine(Path.GetTempPath(), "telretor-tests-" + Guid.NewGuid().ToString("N") + ".prefs");
        Environment.SetEnvironmentVariable("TELRETOR_PREFS", path);
        AppDomain.CurrentDomain.ProcessExit += (sender, args) => File.Delete(path);
    }
}
