/*
 * Holds one piece of customer art as a file path with text details and two parallel sets of print
 * settings. From the path it derives a name, an extension or a loaded image. GetImage picks the
 * loader by extension, and ImageDim builds on GetImage.
 */
using System;
using System.Drawing;
using SimplePsd;
using ObvoVan.IO;
using ObvoVan.Utils;
using ObvoVan.Model;


namespace ObvoVan.Dto
{
	/// <summary>
	/// Summary description for ArtDto.
	/// </summary>
	public class ArtDto
	{
		/// <summary>
		/// A single reader is made per object and reused by every GetPSDImage call rather than
		/// created per load.
		/// </summary>
		private CPSD psd = new CPSD();
		private string date;
		private string description;
		private string path;
		private String comments;
		private String printColors;
		private String printSize;
		private CustomColor[] customColors;
        private ColorChooserModel colorChoosermodel;
        /// <summary>
        /// Fields ending in 2 form a second set of print colors, size, custom colors and chooser
        /// model; nothing here ties it to the first set.
        /// </summary>
        private String printColors2;
        private String printSize2;
        private CustomColor[] customColors2;
        private ColorChooserModel colorChoosermodel2;

		public ArtDto()
		{
			
		}
		public CustomColor[] CustomColor
		{
			get { return customColors; }
			set { customColors = value; }
		}

        public ColorChooserModel ChooserModel
        {
            get { return colorChoosermodel; }
            set { colorChoosermodel = value; }
        }

        public CustomColor[] CustomColor2
        {
            get { return customColors2; }
            set { customColors2 = value; }
        }

        public ColorChooserModel ChooserModel2
        {
            get { return colorChoosermodel2; }
            set { colorChoosermodel2 = value; }
        }

        public String Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        public String Date
        {
            get { return date; }
            set { date = value; }
        }

        /// <summary>
        /// Has no backing field and returns the literal text View for every object.
        /// </summary>
        public String View
        {
            get { return "View"; }
        }


        public String PrintColors
        {
            get { return printColors; }
            set { printColors = value; }
        }

        public String PrintSize
        {
            get { return printSize; }
            set { printSize = value; }
        }

        public String PrintColors2
        {
            get { return printColors2; }
            set { printColors2 = value; }
        }

        public String PrintSize2
        {
            get { return printSize2; }
            set { printSize2 = value; }
        }



        public String Description
		{
			get { return description;}
			set	{ description = value; }
		}
		public String Path
		{
			get { return path; }
			set { path = value; }
		}

		/// <summary>
		/// A null or empty path returns an empty string before any FileUtil is built.
		/// </summary>
		public String GetName()
		{
			if(path == null || path.Equals("")) return "";
			FileUtil fUtil = new FileUtil(path);
			return fUtil.GetName();
		}
		
		/// <summary>
		/// Any failure in the extension lookup or either loader makes this return null instead of
		/// throwing.
		/// </summary>
		public Image GetImage()
		{
			Image image = null;
			try
			{
				FileUtil fUtil = new FileUtil(path);
				String ext = fUtil.getExtension();
				// Only an all-lower or all-upper "psd" takes the layered path; other casings are read
				// as a plain image.
				if(ext.Equals("psd") || ext.Equals("PSD"))
				{
					image = GetPSDImage();
				}
				else
				{
					image = ElvaTia.Utils.ImageResources.GetImage(path);
				}
			}
			catch(Exception) 
			{
				return null;
			}
			return image;
		}
		public String GetExt()
		{
			FileUtil futil = new FileUtil(path);
			return futil.getExtension();
		}
		/// <summary>
		/// Matching is case-sensitive, so an extension written as JPG returns false.
		/// </summary>
		public bool IsImage()
		{
			String ext = GetExt();
			return (ext.Equals("jpg") || ext.Equals("jpeg") || ext.Equals("gif") || ext.Equals("bmp") || 
				ext.Equals("png") || ext.Equals("tif") || ext.Equals("tiff") || ext.Equals("psd"));
		}

		/// <summary>
		/// Expects GetImage to succeed, because a null result is dereferenced here. The image is
		/// disposed after its size is read, so an 800 by 600 file gives {800, 600}.
		/// </summary>
		public int[] ImageDim()
		{
			Image image = GetImage();
			int[] dimensions = new int[2];
			dimensions[0] = image.Width;
			dimensions[1] = image.Height;
			image.Dispose();
			return dimensions;
		}
		
		
		private Image GetPSDImage()
		{
			// The path is appended directly to the executable directory string with no separator
			// added, so Path must be relative to that directory.
			psd.Load(DirInfo.GetExePath() + path);
			return Image.FromHbitmap(psd.GetHBitmap());
		}
	
	}
}
