/*
 * Runs Search, Read and Program from FormMain's toolbar against printer.py on a serial link, then
 * checks the status text, the registry and the checked options. The script is started per test
 * with a factory number and the option word it answers with, and prints a line for each word it
 * stores, which Stored reads back. Dispose stops it and removes the link so the next test can
 * create it again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Normevio;
using Xunit;

namespace bus_ticket.Tests
{
    /// <summary>
    /// Search, Read and Program against the stand-in printer (stubs/printer.py) on a pty, linked where
    /// Mono's SerialPort.GetPortNames lists it; the test run needs stubs/libptyioctl.so in LD_PRELOAD.
    /// </summary>
    public class PrinterTests : FormTest
    {
        const string Link = "/dev/ttyUSB7";
        Process printer;

        void StartPrinter(uint word)
        {
            printer = Process.Start(new ProcessStartInfo("python3", "printer.py " + Link + " 2 12345678 " + word)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            });
            // Waits at most 50 × 100 ms = 5 s for the script to create the link; the test goes on
            // either way.
            for (int i = 0; i < 50 && !File.Exists(Link); i++)
                Thread.Sleep(100);
        }

        /// <summary>The next word the printer says it stored.</summary>
        string Stored()
        {
            var line = printer.StandardOutput.ReadLineAsync();
            // After 5 s without a line, "(nothing)" makes the assertion fail instead of blocking
            // the test.
            return line.Wait(5000) ? line.Result : "(nothing)";
        }

        void Click(string button)
        {
            Get<ToolStripButton>(button).PerformClick();
        }

        void UsePort(string port)
        {
            ToolStripComboBox ports = Get<ToolStripComboBox>("portToolStripComboBox");
            ports.Items.Clear();
            ports.Items.Add(port);
            ports.SelectedIndex = 0;
        }

        string Status()
        {
            return Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text;
        }

        [Fact]
        public void SearchFindsThePrinterOnAnotherListedPortAndReadsIt()
        {
            StartPrinter(0x223);
            // A different stored port and speed, so Search has to move off them: afterwards the
            // registry holds Link and 115200, and the status shows the factory number 12345678
            // passed to the script.
            Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, "Port", "/dev/ttyS0", RegistryValueKind.String);
            Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, "Speed", 9600, RegistryValueKind.DWord);
            Open();
            Assert.NotEqual(Link, Get<ToolStripComboBox>("portToolStripComboBox").Text);
            Click("findToolStripButton");
            Assert.Equal("12345678", Status());
            Assert.Equal(Link, Program.ReadRegistry(Registry.CurrentUser, Program.reg_base, "Port"));
            Assert.Equal(115200, Program.ReadRegistry(Registry.CurrentUser, Program.reg_base, "Speed"));
            Assert.Equal("Auto cutter,Print logo,38400,Buzzer", Checked());
        }

        [Fact]
        public void SearchWithoutAPrinterShowsTheLibrarysErrorInBulgarianOrEnglish()
        {
            Open();
            UsePort("/dev/ttyUSB_none");
            Click("findToolStripButton");
            // The status shows FPException's message; lang is read when the exception is built, so
            // after setting it the next error comes in English.
            Assert.Equal("Портът не може да бъде отворен", Status());
            FPException.lang = "en";
            Click("findToolStripButton");
            Assert.Equal("The port can't be opened", Status());

            StartPrinter(0);
            // A stopped process keeps the link open but never answers, so the port opens and the
            // status request times out, which OpenPort reports as NO_PRINTER.
            Process.Start("kill", "-STOP " + printer.Id).WaitForExit(); // a printer that doesn't answer
            UsePort(Link);
            Click("findToolStripButton");
            Assert.Equal("No printer answers on the port", Status());
            FPException.lang = "bg";
            Click("findToolStripButton");
            Assert.Equal("Няма отговор от принтер на порта", Status());
        }

        [Fact]
        public void ReadChecksTheOptionsOfThePrintersWordOnGSAndKP()
        {
            StartPrinter(0x223);
            Open();
            UsePort(Link);
            Click("getToolStripButton");
            Assert.Equal("Auto cutter,Print logo,38400,Buzzer", Checked());
            Models()[1].PerformClick();
            Click("getToolStripButton");
            Assert.Equal("Auto cutter,Print logo,Operator", Checked());
        }

        [Fact]
        public void ProgramSendsTheWordOfTheCheckedOptionsOnGSAndKP()
        {
            StartPrinter(0);
            Open();
            UsePort(Link);
            Check("Print logo", true);
            Check("38400", true);
            Check("Buzzer", true);
            Click("setToolStripButton");
            // 0x0222 with Print logo, 38400 and Buzzer; adding Auto cutter below gives 0x0223, the
            // same word that Read turns into those four options.
            Assert.Equal("stored 0x0222", Stored());
            Check("Auto cutter", true);
            Click("setToolStripButton"); // while the printer is still busy with the first word
            Assert.Equal("stored 0x0223", Stored());

            Thread.Sleep(600); // the KP protocol doesn't wait for a busy printer
            Models()[1].PerformClick();
            Check("Customer", true);
            Click("setToolStripButton");
            Assert.Equal("stored 0x0010", Stored());
        }

        public override void Dispose()
        {
            base.Dispose();
            // lang is static, so it is reset here for later tests even when an assertion failed
            // midway.
            FPException.lang = "bg";
            if (printer != null)
                printer.Kill();
            File.Delete(Link);
        }
    }
}
