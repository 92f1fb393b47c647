/*
 * Lays out the Infragistics UI element of an UltraPictureBox. The border style comes from the
 * picture box, and each layout pass rebuilds the child list as a single image-renderer element
 * sized to the area inside the borders.
 */
using Infragistics.Win;
namespace ElvaTia.ChildForm {
	/// <summary>
	/// UI element that hosts the image renderer of an UltraPictureBox.
	/// </summary>
	public class UltraPictureBoxControlUIElement : ControlUIElementBase
	{
		private EmbeddableUIElementBase imageRendererElement = null;
		public UltraPictureBoxControlUIElement(UltraPictureBox pictureBox) :
			base(pictureBox, pictureBox)
		{
		}

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.PictureBox.BorderStyleResolved;
			}
		}

		/// <summary>
		/// The owning picture box
		/// </summary>
		public UltraPictureBox PictureBox
		{
			get
			{
				return (UltraPictureBox)Control;
			}
		}
		
		private EmbeddableUIElementBase ImageRendererElement
		{
			get
			{
				UltraPictureBox pb = PictureBox;
				// The element returned on the previous call is handed back as the last argument,
				// and the result is stored again, so the field keeps the latest renderer element.
				imageRendererElement = pb.ImageRenderer.GetEmbeddableElement(
					this, pb.EditorOwner, 
					pb, 
					true,
					true,
					true,
					false,
					this.imageRendererElement );
				return imageRendererElement;
			}
		}

		protected override void PositionChildElements()
		{
			// Clearing first keeps repeated layout passes from stacking more than one child.
			this.ChildElements.Clear();
			
			UIElement imgElement = this.ImageRendererElement;
			imgElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add(imgElement);
		}
	}
}
