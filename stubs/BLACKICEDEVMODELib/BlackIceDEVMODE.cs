// Stand-in for Black Ice's printer settings COM library: a printer is the file "<printer name>.ini"
// in the folder that BLACKICE_PRINTERS names (else the current folder); its settings are its name=value lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BLACKICEDEVMODELib
{
    public class BlackIceDEVMODE
    {
        Dictionary<int, Dictionary<string, string>> oSettings = new Dictionary<int, Dictionary<string, string>>();
        int lLastHandle = 0;

        static string PrinterFile(string strPrinterName)
        {
            return Path.Combine(Environment.GetEnvironmentVariable("BLACKICE_PRINTERS") ?? "", strPrinterName + ".ini");
        }

        public int LoadBlackIceDEVMODE(string strPrinterName)
        {
            if (!File.Exists(PrinterFile(strPrinterName)))
            {
                return 0;
            }

            Dictionary<string, string> oPrinter = new Dictionary<string, string>();
            foreach (string strLine in File.ReadAllLines(PrinterFile(strPrinterName)).Where(l => l.Contains('=')))
            {
                oPrinter[strLine.Substring(0, strLine.IndexOf('='))] = strLine.Substring(strLine.IndexOf('=') + 1);
            }

            oSettings[++lLastHandle] = oPrinter;
            return lLastHandle;
        }

        bool SetSetting(int lHandle, string strName, object oValue)
        {
            if (!oSettings.ContainsKey(lHandle))
            {
                return false;
            }

            oSettings[lHandle][strName] = oValue.ToString();
            return true;
        }

        public bool SetOutputDirectory(string strDirectory, int lHandle)
        {
            return SetSetting(lHandle, "OutputDirectory", strDirectory);
        }

        public bool SetInterfaceName(string strIfName, int lHandle)
        {
            return SetSetting(lHandle, "InterfaceName", strIfName);
        }

        public bool SetSessionID(int lHandle, int lSessionId)
        {
            return SetSetting(lHandle, "SessionID", lSessionId);
        }

        public bool SaveBlackIceDEVMODE(string strPrinterName, int lHandle)
        {
            if (!oSettings.ContainsKey(lHandle) || !File.Exists(PrinterFile(strPrinterName)))
            {
                return false;
            }

            File.WriteAllLines(PrinterFile(strPrinterName), oSettings[lHandle].Select(s => s.Key + "=" + s.Value));
            return true;
        }

        public void ReleaseBlackIceDEVMODE(int lHandle)
        {
            oSettings.Remove(lHandle);
        }
    }

    public class BlackIceDEVMODEClass : BlackIceDEVMODE
    {
    }
}
