/*
 * Loads the device settings of a named printer through the BlackIce DEVMODE COM wrapper. It points
 * the printer's output at the current user's temp directory, sets an interface name and this
 * process's session ID, then saves the settings back to the printer. Every later call uses the
 * handle returned by the load. Each step is checked, and on the first failure the program prints
 * an error, waits for a key and exits without running the later steps.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace PrinterSettingsStartupApp
{
    class Program
    {
        static void Main(string[] args)
        {
            // A handle of 0 means the printer's settings could not be loaded, and the check after
            // the load relies on that.
            int lHandle = 0;
            BLACKICEDEVMODELib.BlackIceDEVMODE oBIDEVMODE;

            String strPrinterName = "Zetadocs PDF";

            string strIfName = "ZetadocsInterface";

            oBIDEVMODE = new BLACKICEDEVMODELib.BlackIceDEVMODEClass();

            Console.WriteLine("Starting Application");

            Console.WriteLine("Connecting to Zetadocs PDF Printer");
            lHandle = oBIDEVMODE.LoadBlackIceDEVMODE(strPrinterName);

            if (lHandle == 0)
            {
                Console.WriteLine("Connot open printer: {0}", strPrinterName);
                Console.WriteLine("Press any key to continue...");
                Console.ReadKey();
                return;
            }

            Console.WriteLine("Writing Settings");

            Console.WriteLine("Setting Output Directory");
            // Path.GetTempPath gives the temp folder of the user running this program, so the
            // printer's output is directed there.
            Boolean resultEnter = oBIDEVMODE.SetOutputDirectory(Path.GetTempPath(), lHandle);

            if (resultEnter == false)
            {
                Console.WriteLine("Error attempting to set output directory");
                Console.WriteLine("Press any key to continue...");
                Console.ReadKey();
                return;
            }

            Console.WriteLine("Setting Interface Name");
            resultEnter = oBIDEVMODE.SetInterfaceName(strIfName, lHandle);
            if (resultEnter == false)
            {
                Console.WriteLine("Error setting interface name");
                Console.WriteLine("Press any key to continue");
                Console.ReadKey();
                return;
            }

            Console.WriteLine("Setting Session ID");
            // The session ID is read from this process, so the saved settings carry the session in
            // which this program runs.
            int currentSessionId = Process.GetCurrentProcess().SessionId;
            resultEnter = oBIDEVMODE.SetSessionID(lHandle, currentSessionId);
            if (resultEnter == false)
            {
                Console.WriteLine("Error setting the session id");
                Console.WriteLine("Press any key to continue");
                Console.ReadKey();
                return;
            }

            Console.WriteLine("Saving Settings");
            // Writes the changed settings to the printer, named again, using the same handle the
            // setters used.
            resultEnter = oBIDEVMODE.SaveBlackIceDEVMODE(strPrinterName, lHandle);
            if (resultEnter == false)
            {
                Console.WriteLine("Error Saving Settings to Printer: {0}", strPrinterName);
                Console.WriteLine("Press any key to continue...");
                Console.ReadKey();
                return;
            }

            // This is reached only after a successful save.
            oBIDEVMODE.ReleaseBlackIceDEVMODE(lHandle);
            Console.WriteLine("Printer settings successfully changed");
        }
    }
}
