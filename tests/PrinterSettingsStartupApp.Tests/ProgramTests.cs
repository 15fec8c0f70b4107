/*
 * Runs the PrinterSettingsStartupApp entry point with no arguments against a temporary printer
 * file, then checks the console for the success message and the file for its rewritten lines.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace PrinterSettingsStartupApp.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainSavesTheSettingsToThePrinter()
        {
            string strFolder = Directory.CreateTempSubdirectory().FullName;
            string strPrinterFile = Path.Combine(strFolder, "Zetadocs PDF.ini");
            File.WriteAllLines(strPrinterFile, new[] { "Resolution=300" });
            // The stub looks for "<printer name>.ini" in the folder this variable names, so the
            // app's load and save go to the temporary file.
            Environment.SetEnvironmentVariable("BLACKICE_PRINTERS", strFolder);
            StringWriter oOutput = new StringWriter();
            Console.SetOut(oOutput);

            Assembly.Load("PrinterSettingsStartupApp").EntryPoint.Invoke(null, new object[] { new string[0] });

            Assert.Contains("Printer settings successfully changed", oOutput.ToString());
            // The original Resolution line must survive, followed by the three settings the app
            // adds.
            Assert.Equal(new[] {
                "Resolution=300",
                "OutputDirectory=" + Path.GetTempPath(),
                "InterfaceName=ZetadocsInterface",
                "SessionID=" + Process.GetCurrentProcess().SessionId }, File.ReadAllLines(strPrinterFile));
        }
    }
}
