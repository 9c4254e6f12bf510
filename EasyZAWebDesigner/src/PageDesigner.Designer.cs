namespace EasyZAWeb.Designer
{
    partial class PageDesigner
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageDesigner));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxToolbox = new System.Windows.Forms.GroupBox();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.panelPropertyPanelLocationHolder = new System.Windows.Forms.Panel();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.comboBoxItems = new System.Windows.Forms.ComboBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.panelDesignerView = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.groupBoxToolbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1101, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItemNew});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItemNew
            // 
            this.newToolStripMenuItemNew.Name = "newToolStripMenuItemNew";
            this.newToolStripMenuItemNew.Size = new System.Drawing.Size(98, 22);
            this.newToolStripMenuItemNew.Text = "New";
            this.newToolStripMenuItemNew.Click += new System.EventHandler(this.newToolStripMenuItemNew_Click);
            // 
            // groupBoxToolbox
            // 
            this.groupBoxToolbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxToolbox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxToolbox.Controls.Add(this.buttonCopy);
            this.groupBoxToolbox.Controls.Add(this.buttonRemove);
            this.groupBoxToolbox.Controls.Add(this.panelPropertyPanelLocationHolder);
            this.groupBoxToolbox.Controls.Add(this.buttonPreview);
            this.groupBoxToolbox.Controls.Add(this.comboBoxItems);
            this.groupBoxToolbox.Controls.Add(this.buttonAdd);
            this.groupBoxToolbox.Location = new System.Drawing.Point(6, 23);
            this.groupBoxToolbox.Name = "groupBoxToolbox";
            this.groupBoxToolbox.Size = new System.Drawing.Size(1575, 182);
            this.groupBoxToolbox.TabIndex = 0;
            this.groupBoxToolbox.TabStop = false;
            this.groupBoxToolbox.Text = "Tool Box";
            // 
            // buttonCopy
            // 
            this.buttonCopy.Location = new System.Drawing.Point(6, 75);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(194, 23);
            this.buttonCopy.TabIndex = 5;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(6, 135);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(194, 23);
            this.buttonRemove.TabIndex = 4;
            this.buttonRemove.Text = "Remove Selected";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // panelPropertyPanelLocationHolder
            // 
            this.panelPropertyPanelLocationHolder.AutoScroll = true;
            this.panelPropertyPanelLocationHolder.Location = new System.Drawing.Point(319, 11);
            this.panelPropertyPanelLocationHolder.Name = "panelPropertyPanelLocationHolder";
            this.panelPropertyPanelLocationHolder.Size = new System.Drawing.Size(729, 165);
            this.panelPropertyPanelLocationHolder.TabIndex = 3;
            // 
            // buttonPreview
            // 
            this.buttonPreview.Location = new System.Drawing.Point(238, 46);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(75, 23);
            this.buttonPreview.TabIndex = 2;
            this.buttonPreview.Text = "Preview";
            this.buttonPreview.UseVisualStyleBackColor = true;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // comboBoxItems
            // 
            this.comboBoxItems.FormattingEnabled = true;
            this.comboBoxItems.Location = new System.Drawing.Point(6, 19);
            this.comboBoxItems.Name = "comboBoxItems";
            this.comboBoxItems.Size = new System.Drawing.Size(194, 21);
            this.comboBoxItems.TabIndex = 1;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(6, 46);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(194, 23);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // panelDesignerView
            // 
            this.panelDesignerView.BackColor = System.Drawing.Color.White;
            this.panelDesignerView.Location = new System.Drawing.Point(6, 211);
            this.panelDesignerView.Name = "panelDesignerView";
            this.panelDesignerView.Size = new System.Drawing.Size(1095, 340);
            this.panelDesignerView.TabIndex = 2;
            // 
            // PageDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1071, 714);
            this.Controls.Add(this.panelDesignerView);
            this.Controls.Add(this.groupBoxToolbox);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PageDesigner";
            this.Text = "Page Designer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.PageDesigner_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBoxToolbox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItemNew;
        private System.Windows.Forms.GroupBox groupBoxToolbox;
        private System.Windows.Forms.Panel panelDesignerView;
        private System.Windows.Forms.ComboBox comboBoxItems;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonPreview;
        private System.Windows.Forms.Panel panelPropertyPanelLocationHolder;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonCopy;
    }
}
