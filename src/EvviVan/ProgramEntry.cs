using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GalriVia;
using GalriVia.OS;

namespace EvviVan
{
    internal static class ProgramEntry
    {
        private static Mutex appMutex;

        public static string _f1be1_ = "";

        public static int _f1be2_ = -3;

        [STAThread]
        private static void Main(string[] args)
        {
            SharedResources._f2562_ = Process.GetCurrentProcess().Id;
            try
            {
                const string appName = "{bac7031d-59fa-4dc2-ba48-cb36bc376767}";
                // A named mutex keeps the app to a single instance. The field holds the reference
                // so the mutex stays alive for the whole run.
                appMutex = new Mutex(initiallyOwned: true, appName, out var createdNew);
                if (!createdNew)
                {
                    if (args.Length > 0)
                    {
                        // A second instance cannot open files itself, so it writes the file
                        // arguments under the Open key for the running window to pick up.
                        RegistryKey registryKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Zallevia\\FluidDraw\\Open");
                        if (registryKey != null)
                        {
                            int num = 1;
                            foreach (string text in args)
                            {
                                // Switch-like arguments are skipped, and at most 64 files are
                                // written, as File1 to File64.
                                if (!text.StartsWith("TECH=") && !text.StartsWith("--admin") && !text.StartsWith("--register"))
                                {
                                    registryKey.SetValue("File" + num, text);
                                    if (num++ >= 64)
                                    {
                                        break;
                                    }
                                }
                            }

                            registryKey.Close();
                        }
                    }

                    // Several process names are tried in turn until one of them matches a running
                    // copy.
                    Process[] processesByName = Process.GetProcessesByName(Process.GetCurrentProcess().MainModule.ModuleName);
                    if (processesByName.Length < 1)
                    {
                        processesByName = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Application.ExecutablePath));
                    }

                    if (processesByName.Length < 1)
                    {
                        processesByName = Process.GetProcessesByName("fluiddraw5");
                    }

                    if (processesByName.Length < 1)
                    {
                        processesByName = Process.GetProcessesByName("fluiddrawp5");
                    }

                    if (processesByName.Length < 1)
                    {
                        processesByName = Process.GetProcessesByName("FLUIDD~1");
                    }

                    Process[] array2 = processesByName;
                    foreach (Process process in array2)
                    {
                        // Processes that have no main window are skipped.
                        if (!(process.MainWindowHandle != IntPtr.Zero))
                        {
                            continue;
                        }

                        // Sends the running window a private message with fixed parameters, then
                        // restores it if it is minimized and brings it to the front.
                        _c1e7_.SendMessage(process.MainWindowHandle, 6, 11067, 2265);
                        if (_c1e7_.IsIconic(process.MainWindowHandle))
                        {
                            _c1e7_.ShowWindow(process.MainWindowHandle, 9);
                        }

                        _c1e7_.SetForegroundWindow(process.MainWindowHandle);
                        System.Threading.Thread.Sleep(500);
                    }

                    // The second instance exits here without ever opening a window.
                    return;
                }
            }
            catch
            {
            }

            RegistryKey registryKey2 = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Zallevia\\FluidDraw");
            if (registryKey2 != null)
            {
                try
                {
                    // Records the full executable path in the registry, and a failure here does
                    // not stop startup.
                    string fullPath = Path.GetFullPath(Application.ExecutablePath);
                    registryKey2.SetValue("ExePathPDemo", fullPath);
                }
                catch
                {
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(defaultValue: false);
            _c15f_._c160_._f2c60_(Application.ExecutablePath);
            try
            {
                Application.Run(new ApplicationWindow(args));
            }
            catch
            {
            }
        }
    }
}
