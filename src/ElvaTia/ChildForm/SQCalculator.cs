using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaTia.ChildForm
{
	/// <summary>
	/// Works out a sign type's cost per square inch from the price paid for a sheet (or a length
	/// of roll) of its material and that sheet's width and height in inches. OK keeps the three
	/// on the bean (UsersPrice, Width, Height) and sets Price to price / (width x height); the
	/// types editor repaints when this form is disposed.
	/// </summary>
	public class SQCalculator : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		
		private Bean.TypeBean bean;
		
		public SQCalculator(Bean.TypeBean bean)
		{
			this.bean = bean;
			InitializeComponent();
			this.Text = "Cost/Sq.In. of " + bean.Type;
			// Opens with what was entered last time, so a new sheet price alone can be typed in.
			if(bean.UsersPrice > 0)
			{
				this.textBox1.Text = "" + bean.UsersPrice;
			}
			if(bean.Width > 0)
			{
				this.textBox2.Text = "" + bean.Width;
			}
			if(bean.Height > 0)
			{
				this.textBox3.Text = "" + bean.Height;
			}
		}
		
		private void button1_Click(object sender, System.EventArgs e)
		{
			try 
			{
				double price = Double.Parse(this.textBox1.Text.Trim());
				double width = Double.Parse(this.textBox2.Text.Trim());
				double height = Double.Parse(this.textBox3.Text.Trim());
				if(width <= 0 || height <= 0)
				{
					SBMessage.Warn(this, "Width and height must be more than 0");
				}
				else
				{
					bean.UsersPrice = price;
					bean.Width = width;
					bean.Height = height;
					bean.Price = price / (width * height);
					this.Close();
				}
			}
			catch(FormatException) 
			{
				SBMessage.Warn(this, "Please enter numbers only");
			}
		}
		
		private void button2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.textBox2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.textBox3);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(260, 115);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Enter the price and size of a sheet";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(125, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Sheet Price";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(145, 25);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(95, 20);
			this.textBox1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(15, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(125, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Width (in.)";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(145, 52);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(95, 20);
			this.textBox2.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(15, 82);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(125, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "Height (in.)";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(145, 79);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(95, 20);
			this.textBox3.TabIndex = 5;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(116, 137);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 6;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(197, 137);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 7;
			this.button2.Text = "Cancel";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// SQCalculator
			// 
			this.AcceptButton = this.button1;
			this.CancelButton = this.button2;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 172);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SQCalculator";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SQCalculator";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		
		}
	}
}
