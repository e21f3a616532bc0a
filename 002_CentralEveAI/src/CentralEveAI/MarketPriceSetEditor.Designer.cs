using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CentralEveAI
{
	partial class MarketPriceSetEditor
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
            this.marketPrices = new System.Windows.Forms.ListBox();
            this.priceSelector = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.priceSelector)).BeginInit();
            this.SuspendLayout();
            // 
            // marketPrices
            // 
            this.marketPrices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.marketPrices.FormattingEnabled = true;
            this.marketPrices.Location = new System.Drawing.Point(3, 3);
            this.marketPrices.Name = "marketPrices";
            this.marketPrices.Size = new System.Drawing.Size(146, 251);
            this.marketPrices.TabIndex = 0;
            this.marketPrices.SelectedIndexChanged += new System.EventHandler(this.MarketPricesSelectedIndexChanged);
            // 
            // priceSelector
            // 
            this.priceSelector.DecimalPlaces = 2;
            this.priceSelector.Location = new System.Drawing.Point(155, 3);
            this.priceSelector.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.priceSelector.Name = "priceSelector";
            this.priceSelector.Size = new System.Drawing.Size(120, 20);
            this.priceSelector.TabIndex = 1;
            this.priceSelector.ThousandsSeparator = true;
            this.priceSelector.ValueChanged += new System.EventHandler(this.priceSelector_ValueChanged);
            // 
            // MarketPriceSetEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.priceSelector);
            this.Controls.Add(this.marketPrices);
            this.Name = "MarketPriceSetEditor";
            this.Size = new System.Drawing.Size(327, 257);
            ((System.ComponentModel.ISupportInitialize)(this.priceSelector)).EndInit();
            this.ResumeLayout(false);

		}
		private System.Windows.Forms.ListBox marketPrices;
		private System.Windows.Forms.NumericUpDown priceSelector;
	}
}
