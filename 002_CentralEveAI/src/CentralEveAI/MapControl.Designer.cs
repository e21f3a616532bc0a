using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CentralEveAI
{
	partial class MapControl
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapControl));
            this.imageOut = new System.Windows.Forms.PictureBox();
            this.scrollPanel = new System.Windows.Forms.Panel();
            this.selectSize = new System.Windows.Forms.ComboBox();
            this.selectItem = new System.Windows.Forms.ComboBox();
            this.showNames = new System.Windows.Forms.CheckBox();
            this.selectMarkerSize = new System.Windows.Forms.ComboBox();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.saveImage = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.saveImageDialog = new System.Windows.Forms.SaveFileDialog();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.progressOut = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imageOut)).BeginInit();
            this.scrollPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageOut
            // 
            this.imageOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageOut.Location = new System.Drawing.Point(0, 0);
            this.imageOut.Name = "imageOut";
            this.imageOut.Size = new System.Drawing.Size(576, 554);
            this.imageOut.TabIndex = 0;
            this.imageOut.TabStop = false;
            this.imageOut.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageOut_MouseMove);
            // 
            // scrollPanel
            // 
            this.scrollPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollPanel.AutoScroll = true;
            this.scrollPanel.Controls.Add(this.imageOut);
            this.scrollPanel.Location = new System.Drawing.Point(0, 30);
            this.scrollPanel.Name = "scrollPanel";
            this.scrollPanel.Size = new System.Drawing.Size(576, 554);
            this.scrollPanel.TabIndex = 4;
            // 
            // selectSize
            // 
            this.selectSize.FormattingEnabled = true;
            this.selectSize.Items.AddRange(new object[] {
            "500",
            "750",
            "1000",
            "1250",
            "1500",
            "1750",
            "2000",
            "2500",
            "3000",
            "4000",
            "5000"});
            this.selectSize.Location = new System.Drawing.Point(302, 3);
            this.selectSize.Name = "selectSize";
            this.selectSize.Size = new System.Drawing.Size(64, 21);
            this.selectSize.TabIndex = 3;
            this.selectSize.SelectedIndexChanged += new System.EventHandler(this.selectSize_SelectedIndexChanged);
            this.selectSize.TextUpdate += new System.EventHandler(this.selectSize_TextUpdate);
            // 
            // selectItem
            // 
            this.selectItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectItem.FormattingEnabled = true;
            this.selectItem.Location = new System.Drawing.Point(3, 3);
            this.selectItem.MaxDropDownItems = 40;
            this.selectItem.Name = "selectItem";
            this.selectItem.Size = new System.Drawing.Size(190, 21);
            this.selectItem.TabIndex = 1;
            this.selectItem.SelectedIndexChanged += new System.EventHandler(this.selectItem_SelectedIndexChanged);
            // 
            // showNames
            // 
            this.showNames.AutoSize = true;
            this.showNames.Location = new System.Drawing.Point(209, 7);
            this.showNames.Name = "showNames";
            this.showNames.Size = new System.Drawing.Size(87, 17);
            this.showNames.TabIndex = 2;
            this.showNames.Text = "Show names";
            this.showNames.UseVisualStyleBackColor = true;
            this.showNames.CheckedChanged += new System.EventHandler(this.showNames_CheckedChanged);
            // 
            // selectMarkerSize
            // 
            this.selectMarkerSize.FormattingEnabled = true;
            this.selectMarkerSize.Items.AddRange(new object[] {
            "2",
            "5",
            "10",
            "15",
            "20",
            "25",
            "50",
            "100"});
            this.selectMarkerSize.Location = new System.Drawing.Point(372, 3);
            this.selectMarkerSize.Name = "selectMarkerSize";
            this.selectMarkerSize.Size = new System.Drawing.Size(64, 21);
            this.selectMarkerSize.TabIndex = 4;
            this.selectMarkerSize.SelectedIndexChanged += new System.EventHandler(this.selectMarkerSize_SelectedIndexChanged);
            this.selectMarkerSize.TextUpdate += new System.EventHandler(this.selectMarkerSize_TextUpdate);
            // 
            // saveImage
            // 
            this.saveImage.ImageIndex = 0;
            this.saveImage.ImageList = this.imageList;
            this.saveImage.Location = new System.Drawing.Point(446, 3);
            this.saveImage.Name = "saveImage";
            this.saveImage.Size = new System.Drawing.Size(27, 21);
            this.saveImage.TabIndex = 5;
            this.saveImage.UseVisualStyleBackColor = true;
            this.saveImage.Click += new System.EventHandler(this.saveImage_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList.Images.SetKeyName(0, "Control_PictureBox.bmp");
            // 
            // saveImageDialog
            // 
            this.saveImageDialog.DefaultExt = "png";
            this.saveImageDialog.FileName = "Image.png";
            this.saveImageDialog.Filter = "All files|*.*|Png Images|*.png";
            this.saveImageDialog.FilterIndex = 2;
            this.saveImageDialog.Title = "Save Image";
            // 
            // worker
            // 
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            // 
            // progressOut
            // 
            this.progressOut.AutoSize = true;
            this.progressOut.Location = new System.Drawing.Point(477, 7);
            this.progressOut.Name = "progressOut";
            this.progressOut.Size = new System.Drawing.Size(10, 13);
            this.progressOut.TabIndex = 6;
            this.progressOut.Text = "-";
            // 
            // MapControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressOut);
            this.Controls.Add(this.saveImage);
            this.Controls.Add(this.selectMarkerSize);
            this.Controls.Add(this.showNames);
            this.Controls.Add(this.selectItem);
            this.Controls.Add(this.selectSize);
            this.Controls.Add(this.scrollPanel);
            this.Name = "MapControl";
            this.Size = new System.Drawing.Size(576, 584);
            this.Resize += new System.EventHandler(this.MapControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.imageOut)).EndInit();
            this.scrollPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		private System.Windows.Forms.PictureBox imageOut;
		private System.Windows.Forms.Panel scrollPanel;
		private System.Windows.Forms.ComboBox selectSize;
		private System.Windows.Forms.ComboBox selectItem;
		private System.Windows.Forms.CheckBox showNames;
		private System.Windows.Forms.ComboBox selectMarkerSize;
		private System.Windows.Forms.ToolTip tooltip;
		private System.Windows.Forms.Button saveImage;
		private System.Windows.Forms.SaveFileDialog saveImageDialog;
        private BackgroundWorker worker;
        private Label progressOut;
        private ImageList imageList;
	}
}
