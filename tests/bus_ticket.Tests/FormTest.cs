/*
 * Base for the form tests. Each test gets a fresh instance whose constructor points Program at the
 * bus_ticket.ini beside the test binaries and deletes the stored registry settings. Open then
 * shows FormMain, and the helpers reach its private controls by field name. The assembly attribute
 * makes tests run one at a time, so they don't share the registry key, the ini path or static
 * state such as FPException.lang at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace bus_ticket.Tests
{
    /// <summary>
    /// Opens FormMain as the program does, with the shipped bus_ticket.ini and no stored settings.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        protected FormMain form;

        protected FormTest()
        {
            Program.ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bus_ticket.ini");
            // false: no exception when the key doesn't exist yet.
            Registry.CurrentUser.DeleteSubKeyTree(Program.reg_base, false);
        }

        protected void Open()
        {
            form = new FormMain();
            form.Show();
            // Processes pending window messages so the shown form is settled before the test reads
            // it.
            Application.DoEvents();
        }

        protected T Get<T>(string name)
        {
            // A wrong name makes GetField return null and GetValue throw.
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected ListViewItem[] Items()
        {
            return Get<ListView>("lv").Items.Cast<ListViewItem>().ToArray();
        }

        /// <summary>group\item for each option, with a + where it is checked</summary>
        protected string Options()
        {
            return string.Join("; ", Items().Select(i => i.Group.Header + "\\" + i.Text + (i.Checked ? "+" : "")));
        }

        protected string Checked()
        {
            return string.Join(",", Items().Where(i => i.Checked).Select(i => i.Text));
        }

        protected void Check(string option, bool value)
        {
            Items().First(i => i.Text == option).Checked = value;
        }

        protected ToolStripItem[] Models()
        {
            return Get<ToolStripDropDownButton>("modelToolStripDropDownButton").DropDownItems.Cast<ToolStripItem>().ToArray();
        }

        public virtual void Dispose()
        {
            if (form != null)
                form.Dispose();
        }
    }
}
