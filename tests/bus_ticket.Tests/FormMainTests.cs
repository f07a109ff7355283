/*
 * Checks FormMain without a printer: the model menu built from bus_ticket.ini, the model
 * remembered in the registry, and how the options list reacts when items are checked. Each test
 * opens the form through FormTest, which first clears the stored settings.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace bus_ticket.Tests
{
    public class FormMainTests : FormTest
    {
        /// <summary>
        /// Expected default GS list in Options() format: only 9600 starts checked, so the baud rate
        /// group starts with one choice made.
        /// </summary>
        const string GSOptions = "FP Jumpers\\Auto cutter; Printing\\Print logo; "
            + "Baud rate\\9600+; Baud rate\\19200; Baud rate\\38400; Baud rate\\115200; Printing\\Buzzer";
        const string KPOptions = "FP Jumpers\\Auto cutter; Printing\\Print logo; Display\\None+; Display\\Customer; Display\\Operator";

        [Fact]
        public void StartListsTheModelsAndLoadsTheStoredOrFirst()
        {
            Open();
            Assert.Equal(new[] { "GS printer", "KP printer" }, Models().Select(m => m.Text));
            Assert.True(((ToolStripMenuItem)Models()[0]).Checked);
            Assert.Equal("GS printer", Get<ToolStripDropDownButton>("modelToolStripDropDownButton").Text);
            Assert.Equal(GSOptions, Options());
            form.Dispose();

            // The stored "KP2" is only read when the form opens, so the first form is disposed and
            // a new one opened to see the second model checked.
            Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, Program.reg_model, "KP2", RegistryValueKind.String);
            Open();
            Assert.True(((ToolStripMenuItem)Models()[1]).Checked);
            Assert.Equal(KPOptions, Options());
            Assert.True(Program.kp);
        }

        [Fact]
        public void ChoosingAModelReloadsItsOptionsAndStoresIt()
        {
            Open();
            Models()[1].PerformClick();
            Assert.Equal(KPOptions, Options());
            Assert.False(((ToolStripMenuItem)Models()[0]).Checked);
            Assert.Equal("KP2", Program.ReadRegistry(Registry.CurrentUser, Program.reg_base, Program.reg_model));
        }

        [Fact]
        public void AMultiBitGroupKeepsOneChoiceWhileSingleBitsToggle()
        {
            Open();
            // Checking 38400 unchecks 9600, and unchecking 38400 leaves it checked; Buzzer is a
            // single option and turns on and off by itself.
            Check("38400", true);
            Assert.Equal("38400", Checked());
            Check("38400", false);
            Assert.Equal("38400", Checked());
            Check("Buzzer", true);
            Assert.Equal("38400,Buzzer", Checked());
            Check("Buzzer", false);
            Assert.Equal("38400", Checked());
        }
    }
}
