namespace bus_ticket
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.getToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.setToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.portToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.speedToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.findToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.modelToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.right_alignToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.waitToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.verToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.lv = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.getToolStripButton,
            this.toolStripSeparator3,
            this.setToolStripButton,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.portToolStripComboBox,
            this.toolStripSeparator1,
            this.toolStripLabel2,
            this.speedToolStripComboBox,
            this.findToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(492, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // getToolStripButton
            // 
            this.getToolStripButton.Image = global::bus_ticket.Properties.Resources.FillDownHS;
            this.getToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.getToolStripButton.Name = "getToolStripButton";
            this.getToolStripButton.Size = new System.Drawing.Size(52, 22);
            this.getToolStripButton.Text = "Read";
            this.getToolStripButton.Click += new System.EventHandler(this.getToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // setToolStripButton
            // 
            this.setToolStripButton.Image = global::bus_ticket.Properties.Resources.FillUpHS;
            this.setToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.setToolStripButton.Name = "setToolStripButton";
            this.setToolStripButton.Size = new System.Drawing.Size(67, 22);
            this.setToolStripButton.Text = "Program";
            this.setToolStripButton.Click += new System.EventHandler(this.setToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(31, 22);
            this.toolStripLabel1.Text = "Port:";
            // 
            // portToolStripComboBox
            // 
            this.portToolStripComboBox.DropDownWidth = 75;
            this.portToolStripComboBox.Items.AddRange(new object[] {
            "COM1",
            "COM2"});
            this.portToolStripComboBox.MaxDropDownItems = 20;
            this.portToolStripComboBox.Name = "portToolStripComboBox";
            this.portToolStripComboBox.Size = new System.Drawing.Size(75, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(41, 22);
            this.toolStripLabel2.Text = "Speed:";
            // 
            // speedToolStripComboBox
            // 
            this.speedToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speedToolStripComboBox.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.speedToolStripComboBox.Name = "speedToolStripComboBox";
            this.speedToolStripComboBox.Size = new System.Drawing.Size(75, 25);
            // 
            // findToolStripButton
            // 
            this.findToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.findToolStripButton.Image = global::bus_ticket.Properties.Resources.ZoomHS;
            this.findToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.findToolStripButton.Name = "findToolStripButton";
            this.findToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.findToolStripButton.Text = "Search";
            this.findToolStripButton.Click += new System.EventHandler(this.findToolStripButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.modelToolStripDropDownButton,
            this.toolStripStatusLabel1,
            this.right_alignToolStripStatusLabel,
            this.waitToolStripProgressBar,
            this.verToolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 494);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(492, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel2.Text = "Model:";
            // 
            // modelToolStripDropDownButton
            // 
            this.modelToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.modelToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("modelToolStripDropDownButton.Image")));
            this.modelToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.modelToolStripDropDownButton.Name = "modelToolStripDropDownButton";
            this.modelToolStripDropDownButton.Size = new System.Drawing.Size(76, 20);
            this.modelToolStripDropDownButton.Text = "(undefined)";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Image = global::bus_ticket.Properties.Resources.PrintSetupHS;
            this.toolStripStatusLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.toolStripStatusLabel1.LinkColor = System.Drawing.SystemColors.ControlText;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(40, 17);
            this.toolStripStatusLabel1.Text = "F/N";
            // 
            // right_alignToolStripStatusLabel
            // 
            this.right_alignToolStripStatusLabel.Name = "right_alignToolStripStatusLabel";
            this.right_alignToolStripStatusLabel.Size = new System.Drawing.Size(303, 17);
            this.right_alignToolStripStatusLabel.Spring = true;
            this.right_alignToolStripStatusLabel.Text = "(fill)";
            // 
            // waitToolStripProgressBar
            // 
            this.waitToolStripProgressBar.Name = "waitToolStripProgressBar";
            this.waitToolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            this.waitToolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.waitToolStripProgressBar.Visible = false;
            // 
            // verToolStripStatusLabel
            // 
            this.verToolStripStatusLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.verToolStripStatusLabel.Name = "verToolStripStatusLabel";
            this.verToolStripStatusLabel.Size = new System.Drawing.Size(19, 17);
            this.verToolStripStatusLabel.Text = "ver";
            // 
            // lv
            // 
            this.lv.CheckBoxes = true;
            this.lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lv.Location = new System.Drawing.Point(0, 25);
            this.lv.Name = "lv";
            this.lv.Size = new System.Drawing.Size(492, 469);
            this.lv.TabIndex = 2;
            this.lv.UseCompatibleStateImageBehavior = false;
            this.lv.View = System.Windows.Forms.View.Details;
            this.lv.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lv_ItemCheck);
            this.lv.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lv_ItemChecked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 400;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 516);
            this.Controls.Add(this.lv);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FP Jumpers";
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox portToolStripComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox speedToolStripComboBox;
        private System.Windows.Forms.ToolStripButton findToolStripButton;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel right_alignToolStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar waitToolStripProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel verToolStripStatusLabel;
        private System.Windows.Forms.ListView lv;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripDropDownButton modelToolStripDropDownButton;
        private System.Windows.Forms.ToolStripButton setToolStripButton;
        private System.Windows.Forms.ToolStripButton getToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
