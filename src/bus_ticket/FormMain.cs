/*
 * A window that reads and programs a 32-bit settings word on a device over a serial port. The
 * model list comes from an ini file, and so do the bit layout of each model and whether its values
 * are negative. load_lv turns each layout entry into a check item whose Tag holds an and_xor pair.
 * read_fp checks every item whose bits match the word read from the device. The Program button ORs
 * the values of the checked items and writes them back. Program.kp and Program.param_len are set
 * by load_lv, and both read_fp and the Program button depend on them, so a model must be loaded
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Normevio;

namespace bus_ticket
{
  /// <summary>
  /// Mask pair for one list item. and is all ones except the bits the item covers, and xor is the
  /// item's value placed in those bits.
  /// </summary>
  class and_xor
  {
    public UInt32 and, xor;
    public and_xor(UInt32 a, UInt32 x)
    {
      and = a;
      xor = x;
    }
  }

  public partial class FormMain : Form
  {
    /// <summary>
    /// Starts true, so the checks set while the form is built do not run the group logic in
    /// lv_ItemCheck. FormMain_Shown clears it, and lv_ItemCheck sets it briefly while it unchecks
    /// sibling items.
    /// </summary>
    private Boolean updating_lv = true;

    public FormMain()
    {
      InitializeComponent();
      FormInit();

      object model = Program.ReadRegistry(Registry.CurrentUser, Program.reg_base, Program.reg_model); // if not stored return null
      // A missing or empty stored model becomes "", which makes load_model_list select the first
      // model.
      if ((model == null) || (model.ToString().Length == 0))
      {
        model = "";
      }

      load_model_list(model.ToString());
    }

    private void load_model_list(string sel)
    {
      ToolStripMenuItem mi;

      StringBuilder sb = new StringBuilder(500);
      // Main/list is a comma-separated list of model keys; if the key is absent it defaults to the
      // single key "(undefined)". Each menu item shows Main/<key> when that entry exists, and
      // otherwise the key itself. Tag keeps the raw key, which load_lv and the registry use.
      Program.GetPrivateProfileString("Main", "list", "(undefined)", sb, (uint)sb.Capacity, Program.ini);
      string list = sb.ToString();
      string[] models = list.Split(new Char[] { ',' });
      for (int i = 0; i < models.Length; i++)
      {
        string m = models[i];
        uint ret = Program.GetPrivateProfileString("Main", models[i], "", sb, (uint)sb.Capacity, Program.ini);
        if (ret > 0)
          m = sb.ToString().Trim();
        mi = new ToolStripMenuItem(m);
        mi.Tag = models[i];
        mi.Click += new EventHandler(mi_Click);
        modelToolStripDropDownButton.DropDownItems.Add(mi);
        // If a key appears twice, the last match is selected. A non-empty sel that matches no key
        // leaves nothing selected and no list loaded.
        if (models[i] == sel)
        {
          modelToolStripDropDownButton.Tag = mi;
        }
      }
      if ((sel.Length == 0) && (modelToolStripDropDownButton.DropDownItems.Count > 0))
      {
        mi = (ToolStripMenuItem)modelToolStripDropDownButton.DropDownItems[0];
        modelToolStripDropDownButton.Tag = mi;
      }
      if (modelToolStripDropDownButton.Tag != null)
      {
        mi = (ToolStripMenuItem)modelToolStripDropDownButton.Tag;
        modelToolStripDropDownButton.Text = mi.Text;
        mi.Checked = true;
        load_lv(mi.Tag.ToString());
      }
    }

    /// <summary>
    /// Moves the check mark to the clicked model, reloads its bits and stores its raw key in the
    /// registry.
    /// </summary>
    private void mi_Click(object sender, EventArgs e)
    {
      if (modelToolStripDropDownButton.Tag != null)
      {
        ((ToolStripMenuItem)modelToolStripDropDownButton.Tag).Checked = false;
      }

      ToolStripMenuItem mi = (ToolStripMenuItem)sender;
      modelToolStripDropDownButton.Text = mi.Text;
      modelToolStripDropDownButton.Tag = mi;
      mi.Checked = true;

      load_lv(mi.Tag.ToString());

      Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, Program.reg_model, mi.Tag, RegistryValueKind.String);
    }

    private void load_lv(string model)
    {
        // Data/<model> defaults to 1. A negative value selects the kp protocol and its magnitude
        // is the byte count; for example, -3 gives kp true and param_len 3.
        int len = Program.GetPrivateProfileInt("Data", model, 1, Program.ini);
        Program.kp = len < 0;
        Program.param_len = len > 0 ? len : -len;

        lv.Items.Clear();
        lv.Groups.Clear();

      // Each section bit_i may hold a backslash-separated entry under the model key. One part
      // means a one-bit item in a group titled with the form text. Two parts are group and label
      // for bit i. Three parts are group, mask and comma-separated choices for a field starting at
      // bit i.
      for (int i = 0; i < 32; i++)
      {
        StringBuilder sb = new StringBuilder(512);
        String key = String.Format("bit_{0}", i);
        uint ret = Program.GetPrivateProfileString(key, model, "", sb, (uint)sb.Capacity, Program.ini);
        if (ret > 0)
        {
          ListViewGroup lvg = null;
          String v = sb.ToString();
          string[] st = v.Split(new Char[] { '\\' });

          if (st.Length == 1)
          {
            st = new string[] { this.Text, st[0] };
          }

          if (st.Length > 1)
          {
            for (int j = 0; j < lv.Groups.Count; j++)
            {
              if (lv.Groups[j].Header == st[0])
              {
                lvg = lv.Groups[j];
                break;
              }
            }
            if (lvg == null)
            {
              lvg = new ListViewGroup(st[0]);
              lv.Groups.Add(lvg);
            }
          }

          if (st.Length == 2) // one bit jumpers
          {
            ListViewItem lvi = new ListViewItem(st[1], lvg);
            // For example, i = 5 gives and = ~0x20 and xor = 0x20.
            lvi.Tag = new and_xor(~((UInt32)1 << i), (UInt32)1 << i);
            lv.Items.Add(lvi);
          }
          // This runs only while the group is still empty, so a second three-part entry with the
          // same header, or one whose header matches a one-bit group, is ignored. Entries with
          // four or more parts create a group but no items.
          if (st.Length == 3 && lvg.Items.Count == 0) // consecutive bits jumpers - only if no items
          {
              string[] items = st[2].Split(new Char[] { ',' });
            UInt32 mask = UInt32.Parse(st[1]); // mask of consecutive bits that must be zeroed; for example 3 - 11b; 7 - 111b; 15 - 1111b, ... 255
            for (UInt32 j = 0; j < items.Length; j++)
            {
              ListViewItem lvi = new ListViewItem(items[j].Trim(), lvg);
              // For mask 3, i = 4 and choices "A,B,C", C gets and = ~0x30 and xor = 0x20. A blank
              // choice is skipped but still uses up its value, so later choices keep their
              // numbers.
              lvi.Tag = new and_xor(~(mask << i), (j << i));
              if (j == 0)
                lvi.Checked = true;
              if (items[j].Trim().Length > 0)
                lv.Items.Add(lvi);
            }
            // A non-null group Tag is how lv_ItemCheck recognizes a multi-choice group.
            lvg.Tag = mask;
          }
        }
      }
    }

    private void findToolStripButton_Click(object sender, System.EventArgs e)
    {
      if (find_fp())
        read_fp();
    }

    /// <summary>
    /// Makes multi-choice groups behave like radio buttons. Checking one item unchecks the others
    /// with different text, and unchecking an item is refused by forcing NewValue back to Checked.
    /// One-bit items toggle freely.
    /// </summary>
    private void lv_ItemCheck(object sender, ItemCheckEventArgs e)
    {
      if (updating_lv)
        return;

      ListViewItem lvi = lv.Items[e.Index];
      ListViewGroup lvg = lvi.Group;

      if (lvg.Tag == null) // one bit jumpers
        return;

        if (e.NewValue == CheckState.Checked) // update other items in group to unchecked
        {
          updating_lv = true;
          for (int i = 0; i < lvg.Items.Count; i++)
          {
            if (lvg.Items[i].Text != lvi.Text)
            {
              if (lvg.Items[i].Checked)
              {
                lvg.Items[i].Checked = false;
              }
            }
          }
          updating_lv = false;
        }
        else
        {
          e.NewValue = CheckState.Checked;
        }

    }

    private void lv_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
      // Mono's ListViewItem ignores the NewValue that lv_ItemCheck sets, so a multi-bit choice that
      // was unchecked there is checked again here.
      if (!updating_lv && !e.Item.Checked && e.Item.Group.Tag != null)
        e.Item.Checked = true;
    }

    private void FormMain_Shown(object sender, EventArgs e)
    {
      // The check handlers act only after the window is shown.
      updating_lv = false;
    }

    private void enable_rw(bool f)
    {
      getToolStripButton.Enabled = f;
      setToolStripButton.Enabled = f;
    }

    private void read_fp()
    {
      try
      {
        enable_rw(false);

        using (FP fp = new FP())
        {
          // Any country other than BG switches FPException.lang to "en".
          if (Program.country != "BG")
            Normevio.FPException.lang = "en";

                byte[] rec;
                
                if (Program.kp) 
                {
                    fp.OpenPort(portToolStripComboBox.Text, Int32.Parse(speedToolStripComboBox.Text), 0);
                    rec = fp._KPCmd(new byte[] { 0x02, 0x73 }, Program.param_len);
                }
                else
                {
                    init(fp);
                    status_msg(Program.fp_serial);
                    rec = fp.GSSendCommand("j", Program.param_len);
                }

                // Response bytes are assembled least significant first; for example, {0x34, 0x12}
                // gives 0x1234. A null or empty response leaves po at 0.
                UInt32 po = 0;
                if (rec != null && rec.Length > 0)
                {
                    for (int i = 0, j = 0; i < rec.Length; i++, j += 8)
                        po |= (((UInt32)rec[i]) << j);
                }

                for (int i = 0; i < lv.Items.Count; i++)
                {
                    and_xor at = (and_xor)lv.Items[i].Tag;
                    // An item is checked when po, taken over the item's bits, equals its value.
                    // For example, po = 0x25 with the mask-3 field at bit 4 gives 0x20, so the
                    // third choice is checked.
                    if ((po & ~at.and) == at.xor)
                        lv.Items[i].Checked = true;
                    else
                        lv.Items[i].Checked = false;
                }
        }
      }
      catch (Exception ex)
      {
        Err(ex);
      }
      finally
      {
        // The buttons are re-enabled even when the read fails.
        enable_rw(true);
      }
    }
		
    private void getToolStripButton_Click(object sender, EventArgs e)
    {
      read_fp();
    }

    private void setToolStripButton_Click(object sender, EventArgs e)
    {
      try
      {
        enable_rw(false);

        using (FP fp = new FP())
        {
          UInt32 po = 0;

          if (Program.country != "BG")
            Normevio.FPException.lang = "en";

                if (Program.kp)
                {
                    fp.OpenPort(portToolStripComboBox.Text, Int32.Parse(speedToolStripComboBox.Text), 0);
                }
                else
                {
                    init(fp);
                }

                // Unchecked items add nothing, and bits that no item describes are written as 0.
                for (int i = 0; i < lv.Items.Count; i++)
                {
                    and_xor at = (and_xor)(lv.Items[i].Tag);
                    if (lv.Items[i].Checked)
                        po |= at.xor;
                }


                if (!Program.kp)
                {
                    fp.WaitIfBusy(5000, true);
                }

                byte[] buf;
                if (!Program.kp)
                {
                   buf = new byte[] { 0x1d, 0x4A, 0, 0, 0, 0 };
                }
                else
                {
                    buf = new byte[] { 0x02, 0x77, 0, 0, 0, 0 };
                }

                // po is stored least significant byte first after the two command bytes. Only
                // param_len data bytes are sent; for example, param_len 2 writes 4 bytes in total.
                buf[2] = (byte)((po & 0x000000ff));
                buf[3] = (byte)((po & 0x0000ff00) >> 8);
                buf[4] = (byte)((po & 0x00ff0000) >> 16);
                buf[5] = (byte)((po & 0xff000000) >> 24);
                fp.port.Write(buf, 0, Program.param_len + 2); // write without check
          }
        }
      catch (Exception ex)
      {
        Err(ex);
      }
      finally
      {
        enable_rw(true);
      }
    }

    #region Интегрираният инициализациен код на forma

    /// <summary>
    /// Shows the version and replaces the designer's port list with the system's ports when any
    /// exist. It restores the saved port, falling back to COM1 and then to the first entry. It
    /// restores the saved speed, defaulting to 115200; a saved speed missing from the list leaves
    /// no speed selected.
    /// </summary>
    private object FormInit()
    {
      System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
      verToolStripStatusLabel.Text = string.Format("Version {0}.{1}.{2}", fileVersionInfo.ProductMajorPart, fileVersionInfo.ProductMinorPart, fileVersionInfo.ProductBuildPart);

      String[] ports = System.IO.Ports.SerialPort.GetPortNames();
      if (ports.Length > 0)
      {
        portToolStripComboBox.Items.Clear();
        portToolStripComboBox.Items.AddRange(ports);
      }

      object port = Program.ReadRegistry(Registry.CurrentUser, Program.reg_base, "Port"); // if not stored return null
      object speed = Program.ReadRegistry(Registry.CurrentUser, Program.reg_base, "Speed");

      if (port == null)
        port = "COM1";
      int po = portToolStripComboBox.Items.IndexOf(port.ToString());
      if (po == -1)
        po=0;

      portToolStripComboBox.SelectedIndex = po;
      if (speed == null)
        speed = 115200;
      speedToolStripComboBox.SelectedIndex=speedToolStripComboBox.Items.IndexOf(speed.ToString());

      right_alignToolStripStatusLabel.Text = "";
      status_msg("");

      return port;
    }

    public void Err(Exception ex)
    {
      MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    void init(FP fp)
    {
      init(fp, false);
    }

    /// <summary>
    /// OpenPort failures propagate to the caller, but failures while saving the port and speed or
    /// reading the factory number are swallowed. In that case Program.fp_serial keeps its previous
    /// value. fast passes 1 to OpenPort for searching.
    /// </summary>
    void init(FP fp, bool fast)
    {
      toolStripStatusLabel1.ToolTipText = "";
      fp.Country = Program.country; 
      if (fast)
        fp.OpenPort(portToolStripComboBox.Text, Int32.Parse(speedToolStripComboBox.Text), 1); // fast for search purpose
      else
        fp.OpenPort(portToolStripComboBox.Text, Int32.Parse(speedToolStripComboBox.Text));

      // store active port and speed
      try
      {
        Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, "Port", portToolStripComboBox.Text, RegistryValueKind.String);
        Program.WriteRegistry(Registry.CurrentUser, Program.reg_base, "Speed", Int32.Parse(speedToolStripComboBox.Text), RegistryValueKind.DWord);
        Program.fp_serial = fp.GetFactoryNumber();
      }
      catch (Exception) { }
      Application.DoEvents();

    }

    void show_progress(Boolean show, int size)
    {
      waitToolStripProgressBar.Visible = show;
      // A positive size switches the bar to a bounded block bar running from 0 to size; otherwise
      // it shows the marquee.
      if (show && size > 0)
      {
        waitToolStripProgressBar.Maximum = size;
        waitToolStripProgressBar.Style = ProgressBarStyle.Blocks;
        waitToolStripProgressBar.Value = 0;
      }
      else
      {
        waitToolStripProgressBar.Style = ProgressBarStyle.Marquee;
      }
    }

    void show_progress(Boolean show)
    {
      show_progress(show, 0);
    }

    //Shared function for finding device - true - success; false could not find on given port

    Boolean find_check()
    {
      // Success means the port opened with the fast option; the device is disposed at once. A
      // failure message is kept in the status label's Tag for find_fp to display.
      try
      {
        using (FP fp = new FP())
        {
          init(fp, true);
          return true;
        }
      }
      catch (Exception ex)
      {
        toolStripStatusLabel1.Tag = ex.Message;
      }

      return false;
    }

    void status_msg(object text)
    {
      toolStripStatusLabel1.Text = text != null ? text.ToString() : "";
    }

    Boolean find_fp()
    {
      status_msg("Searching...");
      Program.fp_serial = "";
      Application.DoEvents();

      if (find_check())
      {
        status_msg(Program.fp_serial);
        return true;
      }

      // i = -1 retries the current port without changing the selection, then every listed port is
      // tried. Speeds run from the last entry to the first, with an 80 ms pause between attempts.
      // On success the combos stay on the working port and speed, which init has already saved.
      for (int i = -1; i < portToolStripComboBox.Items.Count; i++)
      {
        if (i >= 0)
          portToolStripComboBox.SelectedIndex = i;
        for (int j = speedToolStripComboBox.Items.Count - 1; j >= 0; j--)
        {
          toolStripStatusLabel1.Tag = null;
          speedToolStripComboBox.SelectedIndex = j;
          Application.DoEvents();
          if (find_check())
          {
            status_msg(Program.fp_serial);
            return true;
          }
          Thread.Sleep(80);
        }
      }

      // When every attempt fails, the status shows the last error message, or nothing if none was
      // recorded.
      if (toolStripStatusLabel1.Tag == null)
        toolStripStatusLabel1.Tag = "";
      status_msg(toolStripStatusLabel1.Tag);

      return false;
    }
    #endregion
  }
}
