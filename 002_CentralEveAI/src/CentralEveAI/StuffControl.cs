/*
 * Lets the user open a stuff archive, list its entries, and extract one or all of them to disk.
 * Choosing a file builds a StuffFile, held in currentStuff, which the three save handlers then
 * read. Every write goes through SaveFile, so failures end up as status text instead of
 * exceptions. The buttons enforce this order: Save All is usable only after a file loads, and the
 * single-entry saves only after a list item is selected.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CentralEveAI
{
    public class StuffControl : UserControl
    {
        public StuffControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Archive from the last accepted selection; choosing another file replaces it instead of
        /// merging.
        /// </summary>
        EveAI.Stuff.StuffFile currentStuff;

        private void selectFile_Click(object sender, EventArgs e)
        {
            DialogResult result = openDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                labelFileName.Text = Path.GetFileName(openDialog.FileName);
                currentStuff = new EveAI.Stuff.StuffFile(openDialog.FileName);
                displayFiles.Items.Clear();
                // Totals are summed from each entry's Length while the list fills. For entries of
                // 1,000 and 2,500 bytes the label reads "Totals: 2 files, 3,500 bytes" in a
                // culture that uses comma separators.
                int size = 0;
                foreach (EveAI.Stuff.StuffFileEntry entry in currentStuff.Entries)
                {
                    displayFiles.Items.Add(entry);
                    size += entry.Length;
                }
                statusLabel.Text = "File loaded";
                doSaveAll.Enabled = true;
                // A freshly loaded list has no selection, so the per-entry saves stay off until
                // displayFiles_SelectedIndexChanged runs again.
                doSave.Enabled = false;
                doSaveAs.Enabled = false;
                labelFileDat.Text = "Totals: " + currentStuff.Entries.Length.ToString("N0") + " files, " + size.ToString("N0") + " bytes";
            }
        }

        private void doSave_Click(object sender, EventArgs e)
        {
            EveAI.Stuff.StuffFileEntry entry = (EveAI.Stuff.StuffFileEntry)displayFiles.SelectedItem;
            // Writes beside the executable under the entry's own name, without showing any dialog.
            string filename = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), entry.FileName);
            if (SaveFile(entry, filename))
                statusLabel.Text = "File saved as: " + filename;
        }

        /// <summary>
        /// Wraps SaveEntryAs so any exception becomes a false result plus an error message in the
        /// status bar. Callers report success only when it returns true.
        /// </summary>
        private bool SaveFile(EveAI.Stuff.StuffFileEntry entry, string path)
        {
            try
            {
                currentStuff.SaveEntryAs(entry, path);
                return true;
            }
            catch
            {
                statusLabel.Text = "Error saving file";
                return false;
            }
        }

        private void doSaveAs_Click(object sender, EventArgs e)
        {
            EveAI.Stuff.StuffFileEntry entry = (EveAI.Stuff.StuffFileEntry)displayFiles.SelectedItem;
            string filename = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), entry.FileName);
            // The dialog starts on the same default path doSave would use, so accepting it
            // unchanged behaves like a plain save.
            saveDialog.FileName = filename;
            DialogResult result = saveDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                filename = saveDialog.FileName;
                if (SaveFile(entry, filename))
                    statusLabel.Text = "File saved as: " + filename;
            }
        }

        private void doSaveAll_Click(object sender, EventArgs e)
        {
            string filename;
            // Starts true and is ANDed with each result, so one failure makes the final message an
            // error while the remaining entries are still attempted.
            bool saved = true;
            foreach (EveAI.Stuff.StuffFileEntry entry in currentStuff.Entries)
            {
                filename = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), entry.FileName);
                statusLabel.Text = "Saving: " + entry.FileName;
                // Repaints the status strip inside this synchronous loop so the current entry name
                // becomes visible before the message loop runs again.
                statusStrip.Refresh();
                saved &= SaveFile(entry, filename);
            }
            statusLabel.Text = saved ? "All files saved" : "Error saving file";
        }

        private void displayFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            doSave.Enabled = true;
            doSaveAs.Enabled = true;
        }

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
            this.labelFileName = new System.Windows.Forms.Label();
            this.openDialog = new System.Windows.Forms.OpenFileDialog();
            this.selectFile = new System.Windows.Forms.Button();
            this.displayFiles = new System.Windows.Forms.ListBox();
            this.doSave = new System.Windows.Forms.Button();
            this.doSaveAs = new System.Windows.Forms.Button();
            this.saveDialog = new System.Windows.Forms.SaveFileDialog();
            this.doSaveAll = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelFileDat = new System.Windows.Forms.Label();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(106, 8);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(31, 13);
            this.labelFileName.TabIndex = 0;
            this.labelFileName.Text = "none";
            // 
            // openDialog
            // 
            this.openDialog.DefaultExt = "*.stuff";
            this.openDialog.Filter = "Stuff files|*.stuff";
            this.openDialog.Title = "Select stuff file to open";
            // 
            // selectFile
            // 
            this.selectFile.Location = new System.Drawing.Point(3, 3);
            this.selectFile.Name = "selectFile";
            this.selectFile.Size = new System.Drawing.Size(97, 23);
            this.selectFile.TabIndex = 1;
            this.selectFile.Text = "Select stuff file...";
            this.selectFile.UseVisualStyleBackColor = true;
            this.selectFile.Click += new System.EventHandler(this.selectFile_Click);
            // 
            // displayFiles
            // 
            this.displayFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.displayFiles.FormattingEnabled = true;
            this.displayFiles.Location = new System.Drawing.Point(3, 32);
            this.displayFiles.Name = "displayFiles";
            this.displayFiles.Size = new System.Drawing.Size(424, 108);
            this.displayFiles.TabIndex = 2;
            this.displayFiles.SelectedIndexChanged += new System.EventHandler(this.displayFiles_SelectedIndexChanged);
            // 
            // doSave
            // 
            this.doSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.doSave.Enabled = false;
            this.doSave.Location = new System.Drawing.Point(3, 183);
            this.doSave.Name = "doSave";
            this.doSave.Size = new System.Drawing.Size(208, 23);
            this.doSave.TabIndex = 3;
            this.doSave.Text = "Save selected file with original filename";
            this.doSave.UseVisualStyleBackColor = true;
            this.doSave.Click += new System.EventHandler(this.doSave_Click);
            // 
            // doSaveAs
            // 
            this.doSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.doSaveAs.Enabled = false;
            this.doSaveAs.Location = new System.Drawing.Point(3, 154);
            this.doSaveAs.Name = "doSaveAs";
            this.doSaveAs.Size = new System.Drawing.Size(208, 23);
            this.doSaveAs.TabIndex = 4;
            this.doSaveAs.Text = "Save selected file as...";
            this.doSaveAs.UseVisualStyleBackColor = true;
            this.doSaveAs.Click += new System.EventHandler(this.doSaveAs_Click);
            // 
            // saveDialog
            // 
            this.saveDialog.Filter = "All files|*.*";
            this.saveDialog.Title = "Save file as";
            // 
            // doSaveAll
            // 
            this.doSaveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.doSaveAll.Enabled = false;
            this.doSaveAll.Location = new System.Drawing.Point(217, 183);
            this.doSaveAll.Name = "doSaveAll";
            this.doSaveAll.Size = new System.Drawing.Size(208, 23);
            this.doSaveAll.TabIndex = 5;
            this.doSaveAll.Text = "Save all files with original filename";
            this.doSaveAll.UseVisualStyleBackColor = true;
            this.doSaveAll.Click += new System.EventHandler(this.doSaveAll_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 209);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(430, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 6;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // labelFileDat
            // 
            this.labelFileDat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelFileDat.AutoSize = true;
            this.labelFileDat.Location = new System.Drawing.Point(217, 159);
            this.labelFileDat.Name = "labelFileDat";
            this.labelFileDat.Size = new System.Drawing.Size(0, 13);
            this.labelFileDat.TabIndex = 7;
            // 
            // StuffControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelFileDat);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.doSaveAll);
            this.Controls.Add(this.doSaveAs);
            this.Controls.Add(this.doSave);
            this.Controls.Add(this.displayFiles);
            this.Controls.Add(this.selectFile);
            this.Controls.Add(this.labelFileName);
            this.MinimumSize = new System.Drawing.Size(430, 200);
            this.Name = "StuffControl";
            this.Size = new System.Drawing.Size(430, 231);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.OpenFileDialog openDialog;
        private System.Windows.Forms.Button selectFile;
        private System.Windows.Forms.ListBox displayFiles;
        private System.Windows.Forms.Button doSave;
        private System.Windows.Forms.Button doSaveAs;
        private System.Windows.Forms.SaveFileDialog saveDialog;
        private System.Windows.Forms.Button doSaveAll;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.Label labelFileDat;
    }
}
