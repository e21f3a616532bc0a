using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CentralEveAI
{
	partial class PriceCalculator
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox searchText;
		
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
            this.searchText = new System.Windows.Forms.TextBox();
            this.lSearch = new System.Windows.Forms.Label();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.searchList = new System.Windows.Forms.ListBox();
            this.priceData = new System.Windows.Forms.PropertyGrid();
            this.dataOut = new System.Windows.Forms.Label();
            this.checkConstructable = new System.Windows.Forms.CheckBox();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchText
            // 
            this.searchText.Location = new System.Drawing.Point(68, 0);
            this.searchText.Name = "searchText";
            this.searchText.Size = new System.Drawing.Size(160, 20);
            this.searchText.TabIndex = 4;
            this.searchText.TextChanged += new System.EventHandler(this.SearchTextTextChanged);
            // 
            // lSearch
            // 
            this.lSearch.AutoSize = true;
            this.lSearch.Location = new System.Drawing.Point(3, 3);
            this.lSearch.Name = "lSearch";
            this.lSearch.Size = new System.Drawing.Size(59, 13);
            this.lSearch.TabIndex = 3;
            this.lSearch.Text = "Search for:";
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.Location = new System.Drawing.Point(0, 26);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.searchList);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.priceData);
            this.splitContainer.Panel2.Controls.Add(this.dataOut);
            this.splitContainer.Size = new System.Drawing.Size(475, 386);
            this.splitContainer.SplitterDistance = 158;
            this.splitContainer.TabIndex = 5;
            // 
            // searchList
            // 
            this.searchList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchList.FormattingEnabled = true;
            this.searchList.Location = new System.Drawing.Point(0, 0);
            this.searchList.Name = "searchList";
            this.searchList.Size = new System.Drawing.Size(158, 381);
            this.searchList.TabIndex = 0;
            this.searchList.SelectedIndexChanged += new System.EventHandler(this.SearchListSelectedIndexChanged);
            // 
            // priceData
            // 
            this.priceData.HelpVisible = false;
            this.priceData.Location = new System.Drawing.Point(6, 276);
            this.priceData.Name = "priceData";
            this.priceData.Size = new System.Drawing.Size(304, 105);
            this.priceData.TabIndex = 1;
            this.priceData.ToolbarVisible = false;
            // 
            // dataOut
            // 
            this.dataOut.AutoSize = true;
            this.dataOut.Location = new System.Drawing.Point(3, 0);
            this.dataOut.Name = "dataOut";
            this.dataOut.Size = new System.Drawing.Size(35, 13);
            this.dataOut.TabIndex = 0;
            this.dataOut.Text = "label1";
            // 
            // checkConstructable
            // 
            this.checkConstructable.AutoSize = true;
            this.checkConstructable.Location = new System.Drawing.Point(234, 2);
            this.checkConstructable.Name = "checkConstructable";
            this.checkConstructable.Size = new System.Drawing.Size(90, 17);
            this.checkConstructable.TabIndex = 6;
            this.checkConstructable.Text = "constructable";
            this.checkConstructable.UseVisualStyleBackColor = true;
            this.checkConstructable.CheckedChanged += new System.EventHandler(this.CheckConstructableCheckedChanged);
            // 
            // PriceCalculator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkConstructable);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.searchText);
            this.Controls.Add(this.lSearch);
            this.Name = "PriceCalculator";
            this.Size = new System.Drawing.Size(475, 412);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		private System.Windows.Forms.Label lSearch;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.ListBox searchList;
		private System.Windows.Forms.CheckBox checkConstructable;
		private System.Windows.Forms.Label dataOut;
		private System.Windows.Forms.PropertyGrid priceData;
		
		
	}
}
