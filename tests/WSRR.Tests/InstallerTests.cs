/*
 * Checks that the DevenvSetup installer action starts each IDE found under the VisualStudio
 * registry key with /setup, once on Install and once on Uninstall. Each run first empties the key,
 * then may register two versions that point at a stub devenv. DEVENV_LOG names a fresh temp file,
 * and the stub's runs are read back from it. WaitForLines polls that file because the installer
 * does not wait for the starts.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Win32;
using WSRRPackageSetupCustomAction;
using Xunit;

namespace WSRR.Tests
{
    public class InstallerTests
    {
        // Mono keeps HKLM under MONO_REGISTRY_PATH: the test uses a registry of its own.
        static InstallerTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH",
                Path.Combine(Path.GetTempPath(), "wsrr-registry"));
        }

        static string Devenv([CallerFilePath] string here = "")
        {
            // CallerFilePath gives this source file's path at compile time, so the stub is found
            // two folders up, under stubs/Devenv.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "../../stubs/Devenv/devenv"));
        }

        // Install and Uninstall start every registered IDE (8.0, 9.0) with /setup; with none, nothing.
        [Theory]
        [InlineData(true, 2)]
        [InlineData(false, 0)]
        public void InstallAndUninstallRunDevenvSetup(bool registered, int starts)
        {
            // The false argument means no error when the key is absent, as on a first run.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\VisualStudio", false);
            if (registered)
                foreach (string version in new[] { "8.0", "9.0" })
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\VisualStudio\" + version + @"\Setup\VS"))
                        key.SetValue("EnvironmentPath", Devenv());
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("DEVENV_LOG", log);

            DevenvSetup setup = new DevenvSetup();
            setup.Install(new Hashtable());
            Assert.Equal(Repeat("/setup", starts), WaitForLines(log, starts));
            setup.Uninstall(new Hashtable());
            // Uninstall appends to the same log, so two starts per call give four lines in all.
            Assert.Equal(Repeat("/setup", 2 * starts), WaitForLines(log, 2 * starts));
            File.Delete(log);
        }

        // The IDE runs apart from the installer: wait for its starts, then a little longer for any extra.
        static string[] WaitForLines(string log, int count)
        {
            // This polls at most 100 times at 100 ms, about ten seconds, before reading whatever
            // is there.
            for (int i = 0; i < 100 && File.ReadAllLines(log).Length < count; i++)
                Thread.Sleep(100);
            Thread.Sleep(500);
            return File.ReadAllLines(log);
        }

        static string[] Repeat(string line, int count)
        {
            string[] lines = new string[count];
            for (int i = 0; i < count; i++)
                lines[i] = line;
            return lines;
        }
    }
}
