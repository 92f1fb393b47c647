using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObvoVan.ChildForm
{
    /// <summary>
    /// Summary description for ImageViewer.
    /// </summary>
    public class ImageViewer : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		private Dto.ArtDto dto;
		int[] dim;

		public ImageViewer(Dto.ArtDto dto)
		{
			this.dto = dto;
			Image img = this.dto.GetImage();
			// dim must be filled before InitializeComponent, because the designer code sizes the
			// picture box and the form from dim[0] and dim[1]. For a 400 x 300 image the client
			// area is 450 x 350, leaving a 25 px margin on each side.
			dim = this.dto.ImageDim();
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			pictureBox1.Image = img;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(25, 25);
			this.pictureBox1.Size = new System.Drawing.Size(dim[0], dim[1]);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// ImageViewer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(dim[0]+50, dim[1]+50);
			this.Controls.Add(this.pictureBox1);
			this.Name = "ImageViewer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Image Viewer";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
