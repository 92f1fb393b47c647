// Stand-in for the Infragistics Win and Shared libraries (commercial, served by no registry): only the
// base classes and types that the project's own UltraPictureBox (src/ObvoVan/ChildForm/UltraPictureBox.cs,
// src/ElvaTia/ChildForm/UltraPictureBox.cs and UltraPictureBoxControlUIElement.cs) is built on.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// Tells which sub-object (such as an appearance) had a property changed.
	/// </summary>
	public class PropChangeInfo
	{
		private object source;

		public PropChangeInfo(object source)
		{
			this.source = source;
		}

		public object Source
		{
			get { return this.source; }
		}
	}

	public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);
}

namespace Infragistics.Win
{
	using Infragistics.Shared;

	public enum UIElementBorderStyle
	{
		Default,
		None,
		Solid
	}

	public enum ScaleImage
	{
		Never,
		Always
	}

	/// <summary>
	/// Horizontal alignment; the values are in order so that (int) / 2 is the share of the free space
	/// left of the image.
	/// </summary>
	public enum HAlign
	{
		Left,
		Center,
		Right
	}

	/// <summary>
	/// Vertical alignment, in the same order as HAlign.
	/// </summary>
	public enum VAlign
	{
		Top,
		Middle,
		Bottom
	}

	/// <summary>
	/// The part of an editor's element an appearance is resolved for.
	/// </summary>
	public enum EmbeddableEditorArea
	{
		Default,
		Value
	}

	[Flags]
	public enum AppearancePropFlags
	{
		ImageHAlign = 1,
		ImageVAlign = 2
	}

	public enum UltraPictureBoxPropertyIds
	{
		Image,
		DrawBorderShadow,
		BorderShadowColor,
		BorderShadowDepth,
		MaintainAspectRatio,
		ScaleImage,
		BorderStyle,
		Appearance
	}

	/// <summary>
	/// Appearance values being resolved; remembers which of them have been set.
	/// </summary>
	public struct AppearanceData
	{
		private HAlign imageHAlign;
		private VAlign imageVAlign;
		private AppearancePropFlags setProps;

		public HAlign ImageHAlign
		{
			get { return this.imageHAlign; }
			set
			{
				this.imageHAlign = value;
				this.setProps |= AppearancePropFlags.ImageHAlign;
			}
		}

		public VAlign ImageVAlign
		{
			get { return this.imageVAlign; }
			set
			{
				this.imageVAlign = value;
				this.setProps |= AppearancePropFlags.ImageVAlign;
			}
		}

		/// <summary>
		/// True when any of props has been set.
		/// </summary>
		public bool HasPropertyBeenSet(AppearancePropFlags props)
		{
			return 0 != (this.setProps & props);
		}
	}

	/// <summary>
	/// A control's appearance: the image alignment it asks for. Changes are reported through
	/// SubObjectPropChanged.
	/// </summary>
	public class AppearanceBase
	{
		private AppearanceData data;

		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		public HAlign ImageHAlign
		{
			get { return this.data.ImageHAlign; }
			set
			{
				this.data.ImageHAlign = value;
				this.OnPropChanged();
			}
		}

		public VAlign ImageVAlign
		{
			get { return this.data.ImageVAlign; }
			set
			{
				this.data.ImageVAlign = value;
				this.OnPropChanged();
			}
		}

		/// <summary>
		/// Copies the requested properties set here into appearance and takes them out of requestedProps.
		/// </summary>
		public void MergeData(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.data.HasPropertyBeenSet(requestedProps & AppearancePropFlags.ImageHAlign))
			{
				appearance.ImageHAlign = this.data.ImageHAlign;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}
			if (this.data.HasPropertyBeenSet(requestedProps & AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = this.data.ImageVAlign;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}

		internal bool HasData
		{
			get { return this.data.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign); }
		}

		private void OnPropChanged()
		{
			if (null != this.SubObjectPropChanged)
				this.SubObjectPropChanged(new PropChangeInfo(this));
		}
	}

	/// <summary>
	/// Holds a control's appearance, made on first use, and passes on its changes.
	/// </summary>
	public class AppearanceHolder
	{
		private AppearanceBase appearance = null;

		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		public AppearanceBase Appearance
		{
			get
			{
				if (null == this.appearance)
					this.Appearance = new AppearanceBase();
				return this.appearance;
			}
			set
			{
				if (null != this.appearance)
					this.appearance.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnAppearanceChanged);
				this.appearance = value;
				if (null != this.appearance)
					this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnAppearanceChanged);
			}
		}

		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>
		/// The appearance held, without making one; it is the Source of the changes passed on.
		/// </summary>
		public AppearanceBase RootAppearance
		{
			get { return this.appearance; }
		}

		public bool ShouldSerialize()
		{
			return this.HasAppearance && this.appearance.HasData;
		}

		/// <summary>
		/// Drops the appearance.
		/// </summary>
		public void Reset()
		{
			this.Appearance = null;
		}

		private void OnAppearanceChanged(PropChangeInfo propChange)
		{
			if (null != this.SubObjectPropChanged)
				this.SubObjectPropChanged(propChange);
		}
	}

	/// <summary>
	/// A rectangle of a control that draws itself and then its child elements, positioning them first
	/// when they are dirty.
	/// </summary>
	public abstract class UIElement
	{
		private UIElement parent;
		private Rectangle rect = Rectangle.Empty;
		private ArrayList childElements = new ArrayList();
		private bool childElementsDirty = true;

		protected UIElement(UIElement parent)
		{
			this.parent = parent;
		}

		public UIElement Parent
		{
			get { return this.parent; }
		}

		public Rectangle Rect
		{
			get { return this.rect; }
			set
			{
				if (value == this.rect)
					return;
				this.rect = value;
				this.childElementsDirty = true;
			}
		}

		public ArrayList ChildElements
		{
			get { return this.childElements; }
		}

		/// <summary>
		/// Makes the next drawing position the child elements again.
		/// </summary>
		public void DirtyChildElements()
		{
			this.childElementsDirty = true;
		}

		/// <summary>
		/// The first element below this one that is of type, or null.
		/// </summary>
		public UIElement GetDescendant(Type type)
		{
			foreach (UIElement child in this.childElements)
			{
				if (type.IsInstanceOfType(child))
					return child;
				UIElement found = child.GetDescendant(type);
				if (null != found)
					return found;
			}
			return null;
		}

		protected virtual void PositionChildElements()
		{
		}

		/// <summary>
		/// Draws this element alone; the children are drawn after it.
		/// </summary>
		protected virtual void DrawElement(Graphics g)
		{
		}

		internal void Draw(Graphics g)
		{
			if (this.childElementsDirty)
			{
				this.childElementsDirty = false;
				this.PositionChildElements();
			}
			this.DrawElement(g);
			foreach (UIElement child in this.childElements)
				child.Draw(g);
		}
	}

	/// <summary>
	/// The main element of a control: fills the control's BackColor and draws its border.
	/// </summary>
	public abstract class ControlUIElementBase : UIElement
	{
		private Control control;

		/// <summary>
		/// ultraControl is the same control seen as an Infragistics control; nothing more is needed from it.
		/// </summary>
		protected ControlUIElementBase(Control control, IUltraControlElement ultraControl) : base(null)
		{
			this.control = control;
		}

		public Control Control
		{
			get { return this.control; }
		}

		public virtual UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		public Rectangle RectInsideBorders
		{
			get
			{
				Rectangle inside = this.Rect;
				if (UIElementBorderStyle.Solid == this.BorderStyle)
					inside.Inflate(-1, -1);
				return inside;
			}
		}

		protected override void DrawElement(Graphics g)
		{
			using (SolidBrush back = new SolidBrush(this.control.BackColor))
				g.FillRectangle(back, this.Rect);
			if (UIElementBorderStyle.Solid == this.BorderStyle)
				g.DrawRectangle(SystemPens.ControlDark, this.Rect.X, this.Rect.Y, this.Rect.Width - 1, this.Rect.Height - 1);
		}
	}

	public interface IUltraControlElement
	{
		UIElement MainUIElement { get; }
	}

	public interface IProvidesEmbeddableEditor
	{
		EmbeddableEditorBase Editor { get; }
	}

	/// <summary>
	/// A control painted by its ControlUIElement.
	/// </summary>
	public abstract class UltraControlBase : Control, IUltraControlElement
	{
		protected abstract ControlUIElementBase ControlUIElement { get; }

		UIElement IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		/// <summary>
		/// Repaints the control after the property propId changed.
		/// </summary>
		protected void NotifyPropChange(UltraPictureBoxPropertyIds propId)
		{
			this.Invalidate();
		}

		/// <summary>
		/// The same, for a change that trigger reports from a sub-object.
		/// </summary>
		protected void NotifyPropChange(UltraPictureBoxPropertyIds propId, PropChangeInfo trigger)
		{
			this.NotifyPropChange(propId);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ControlUIElementBase element = this.ControlUIElement;
			element.Rect = this.ClientRectangle;
			element.Draw(e.Graphics);
			base.OnPaint(e);
		}
	}

	/// <summary>
	/// What an embeddable editor asks of the control it draws for: the value and its appearance.
	/// </summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		public virtual bool DesignMode
		{
			get { return false; }
		}

		public abstract EmbeddableEditorBase GetEditor(object ownerContext);

		public abstract object GetValue(object ownerContext);

		/// <summary>
		/// Sets the requested properties the owner has for area and takes them out of requestedProps;
		/// true when none is left.
		/// </summary>
		public virtual bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			return 0 == requestedProps;
		}

		public virtual EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			return null;
		}
	}

	/// <summary>
	/// The element in which an editor draws an owner's value.
	/// </summary>
	public class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorOwnerBase owner;
		private EmbeddableEditorBase editor;
		private object ownerContext;

		public EmbeddableUIElementBase(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent)
		{
			this.owner = owner;
			this.editor = editor;
			this.ownerContext = ownerContext;
		}

		public EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}

		public object OwnerContext
		{
			get { return this.ownerContext; }
		}

		internal void Reuse(object ownerContext)
		{
			this.ownerContext = ownerContext;
		}

		protected override void DrawElement(Graphics g)
		{
			this.editor.Draw(g, this);
		}
	}

	/// <summary>
	/// Draws values of owners inside elements it hands out.
	/// </summary>
	public abstract class EmbeddableEditorBase
	{
		/// <summary>
		/// The element to draw owner's value in: previousElement again when this editor made it for
		/// the same parent and owner. The flags (edit elements, outer borders, tooltip) do not apply to
		/// a renderer that only draws.
		/// </summary>
		public EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
		{
			if (null != previousElement && previousElement.Editor == this && previousElement.Owner == owner && previousElement.Parent == parent)
			{
				previousElement.Reuse(ownerContext);
				return previousElement;
			}
			return new EmbeddableUIElementBase(parent, owner, this, ownerContext);
		}

		/// <summary>
		/// Nothing to release: an editor keeps no drawing objects between paints.
		/// </summary>
		public virtual void Dispose()
		{
		}

		internal abstract void Draw(Graphics g, EmbeddableUIElementBase element);
	}

	/// <summary>
	/// Draws an owner's value when it is an Image: scaled as ScaleImage and MaintainAspectRatio say,
	/// placed as the owner's appearance aligns it, with a shadow when DrawBorderShadow is set.
	/// </summary>
	public class EmbeddableImageRenderer : EmbeddableEditorBase
	{
		private bool drawBorderShadow = false;
		private Color borderShadowColor = Color.Empty;
		private byte borderShadowDepth = 5;
		private bool maintainAspectRatio = true;
		private ScaleImage scaleImage = ScaleImage.Never;

		/// <summary>
		/// Each element names its owner, so defaultOwner is not kept.
		/// </summary>
		public EmbeddableImageRenderer(EmbeddableEditorOwnerBase defaultOwner)
		{
		}

		public bool DrawBorderShadow
		{
			get { return this.drawBorderShadow; }
			set { this.drawBorderShadow = value; }
		}

		/// <summary>
		/// Color.Empty draws the shadow in SystemColors.ControlDark.
		/// </summary>
		public Color BorderShadowColor
		{
			get { return this.borderShadowColor; }
			set { this.borderShadowColor = value; }
		}

		public byte BorderShadowDepth
		{
			get { return this.borderShadowDepth; }
			set { this.borderShadowDepth = value; }
		}

		public bool MaintainAspectRatio
		{
			get { return this.maintainAspectRatio; }
			set { this.maintainAspectRatio = value; }
		}

		public ScaleImage ScaleImage
		{
			get { return this.scaleImage; }
			set { this.scaleImage = value; }
		}

		internal override void Draw(Graphics g, EmbeddableUIElementBase element)
		{
			Image image = element.Owner.GetValue(element.OwnerContext) as Image;
			int depth = this.drawBorderShadow ? this.borderShadowDepth : 0;
			Rectangle area = element.Rect;
			area.Width -= depth;
			area.Height -= depth;
			if (null == image || area.Width <= 0 || area.Height <= 0)
				return;

			Size size = this.ImageSize(image.Size, area.Size);
			AppearanceData appearance = ResolveAlignment(element);
			Rectangle dest = new Rectangle(
				area.X + (area.Width - size.Width) * (int)appearance.ImageHAlign / 2,
				area.Y + (area.Height - size.Height) * (int)appearance.ImageVAlign / 2,
				size.Width, size.Height);

			GraphicsState state = g.Save();
			g.IntersectClip(element.Rect);
			if (depth > 0)
			{
				Color shadow = this.borderShadowColor.IsEmpty ? SystemColors.ControlDark : this.borderShadowColor;
				using (SolidBrush brush = new SolidBrush(shadow))
					g.FillRectangle(brush, dest.X + depth, dest.Y + depth, dest.Width, dest.Height);
			}
			g.DrawImage(image, dest);
			g.Restore(state);
		}

		/// <summary>
		/// The drawn size: the image's own with ScaleImage.Never, else the area's, kept in the image's
		/// proportions when MaintainAspectRatio is set.
		/// </summary>
		private Size ImageSize(Size image, Size area)
		{
			if (ScaleImage.Never == this.scaleImage || image.Width <= 0 || image.Height <= 0)
				return image;
			if (!this.maintainAspectRatio)
				return area;
			double scale = Math.Min((double)area.Width / image.Width, (double)area.Height / image.Height);
			return new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
		}

		/// <summary>
		/// The image alignment from the owner: for the value area first, then for the whole element
		/// (Default) for what the value area left open.
		/// </summary>
		private static AppearanceData ResolveAlignment(EmbeddableUIElementBase element)
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			if (!element.Owner.ResolveAppearance(element.OwnerContext, ref appearance, ref requested, EmbeddableEditorArea.Value, false, null))
				element.Owner.ResolveAppearance(element.OwnerContext, ref appearance, ref requested, EmbeddableEditorArea.Default, false, null);
			return appearance;
		}
	}
}
