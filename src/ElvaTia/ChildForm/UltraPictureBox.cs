/*
 * Displays an object-valued image inside an Infragistics control by handing the drawing to an
 * EmbeddableImageRenderer. Two renderers are created on first use: ImageRenderer, which the nested
 * editor owner returns for the control's own display, and ImageRendererExternal, which is given
 * out through IProvidesEmbeddableEditor. Each display setting is kept in a field and copied into
 * any renderer that already exists. If the window handle exists, the control element is marked
 * dirty, and a property-change notification is sent. Renderers created later receive the current
 * settings through InitializeEditor. The nested owner supplies the image value and merges the
 * control's Appearance with centred image alignment defaults.
 */
using System;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win; 
using System.Drawing;
using System.Windows.Forms;


namespace ElvaTia.ChildForm
{
	/// <summary>
	/// Summary description for UltraPictureBox.
	/// </summary>
	[DefaultProperty("Image")]
	public class UltraPictureBox : Infragistics.Win.UltraControlBase, IProvidesEmbeddableEditor
	{
		#region Class Members

		/// <summary>
		/// Invoked when the 'Image' property has been changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Invoked when the 'Image' property has been changed.")]
		public System.EventHandler ImageChanged;
	
		/// <summary>
		/// Created by the ImageRenderer getter and used when the control draws itself, because the
		/// editor owner's GetEditor returns it; disposed and cleared in Dispose.
		/// </summary>
		private Infragistics.Win.EmbeddableImageRenderer imageRenderer			= null;
		/// <summary>
		/// A separate renderer that shares the same EditorOwner. It is returned only through
		/// IProvidesEmbeddableEditor.Editor and disposed in Dispose.
		/// </summary>
		private Infragistics.Win.EmbeddableImageRenderer imageRendererExternal = null;

		/// <summary>
		/// One owner shared by both renderers; it gives them the image, the appearance and the
		/// design-mode flag by reading back from this control.
		/// </summary>
		private UltraPictureBoxEmbeddableEditorOwner editorOwner				= null;
		private object image													= null;
		private UltraPictureBoxControlUIElement controlElement					= null;
		private bool drawBorderShadow											= false;
		private Color borderShadowColor											= Color.Empty;
		/// <summary>
		/// Default of 5 matches the DefaultValue attribute on BorderShadowDepth, so the designer
		/// treats 5 as unchanged and does not serialize it.
		/// </summary>
		private byte borderShadowDepth											= 5;
		private bool maintainAspectRatio										= true;
		private Infragistics.Win.ScaleImage scaleImage							= ScaleImage.Never;
		private Infragistics.Win.UIElementBorderStyle borderStyle				= UIElementBorderStyle.Default;
		private Infragistics.Win.AppearanceHolder appearanceHolder              = null;
		/// <summary>
		/// Cached by SubObjectPropChangeHandler; the same delegate is attached when the
		/// AppearanceHolder is created and detached in Dispose.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler      = null;

		#endregion

		#region Constructor

		public UltraPictureBox() : base()
		{
			// Setup the control's style bits
			//
			TabStop = false;
			// With Selectable off and TabStop false, the control cannot take focus and is skipped
			// in tab order.
			this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
			// ResizeRedraw repaints the whole control on resize, since where and how large the
			// image is drawn depends on the control's size.
			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, false);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			// UserPaint together with AllPaintingInWmPaint makes the control paint itself during
			// WM_PAINT instead of erasing the background separately.
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			// Lets BackColor carry an alpha value so the parent can show through.
			this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
		}

		#endregion Constructor

		#region Properties

		internal protected Infragistics.Win.EmbeddableImageRenderer ImageRenderer
		{
			get
			{
				if ( this.imageRenderer == null )
				{
					// The renderer is bound to the shared EditorOwner, and InitializeEditor then
					// copies the current shadow, aspect and scale settings into it. Without that
					// copy, a renderer created after those properties were set would draw with its
					// own defaults.
					this.imageRenderer = new Infragistics.Win.EmbeddableImageRenderer( this.EditorOwner );
					this.InitializeEditor( this.imageRenderer );
				}

				return this.imageRenderer;
			}
		}

		/// <summary>
		/// Lets the setters update the renderer only if it exists, without creating one just to
		/// store a value.
		/// </summary>
		protected bool HasImageRenderer
		{
			get{ return null != this.imageRenderer; }
		}

		internal protected Infragistics.Win.EmbeddableImageRenderer ImageRendererExternal
		{
			get
			{
				if ( this.imageRendererExternal == null )
				{
					this.imageRendererExternal = new Infragistics.Win.EmbeddableImageRenderer( this.EditorOwner );
					this.InitializeEditor( this.imageRendererExternal );
				}

				return this.imageRendererExternal;
			}
		}

		protected bool HasImageRendererExternal
		{
			get{ return null != this.imageRendererExternal; }
		}

		/// <summary>
		/// Virtual, so a derived control can return a different owner of this type; both renderer
		/// getters pass whatever it returns to the renderer constructor.
		/// </summary>
		internal protected virtual UltraPictureBoxEmbeddableEditorOwner EditorOwner
		{
			get
			{
				if ( this.editorOwner == null )
					this.editorOwner = new UltraPictureBoxEmbeddableEditorOwner( this );

				return this.editorOwner;
			}
		}		

		/// <summary>
		/// Created on first request and cached; every setter that changes the visual result calls
		/// DirtyChildElements on this element.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new ElvaTia.ChildForm.UltraPictureBoxControlUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>
		/// Size used when the control is created without an explicit size: 100 wide, 50 high.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get{ return new System.Drawing.Size( 100, 50 ); }
		}

		/// <summary>
		/// returns the SubObjectPropChangeEventHandler to be used with the AppearanceHolder
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );

				return this.subObjectPropChangeHandler; 
			}
		}		

		/// <summary>
		/// The image displayed by the control
		/// </summary>
		[Category("Appearance")]
		[Description("The image displayed by the control.")]
		[Bindable(true)]
		[DefaultValue(null)]
		public object Image
		{
			get
			{
				return this.image;
			}

			set
			{
				// Image is typed object, so this is reference equality. For example, two
				// separately boxed 5s count as a change and raise notifications, while assigning
				// the same instance again does nothing.
				if ( value == this.image )
					return;

				this.image = value;

				// Before the handle exists, the element is neither created nor dirtied here.
				if ( base.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				// The property notification goes out first and ImageChanged second; handlers of
				// either already see the new value in Image.
				this.NotifyPropChange( UltraPictureBoxPropertyIds.Image );

				this.OnImageChanged( EventArgs.Empty );
			}
		}

		/// <summary>
		/// Determines whether a shadow is rendered around the image
		/// </summary>
		///
		[DefaultValue(false)]
		[Category("Appearance")]
		[Description("Determines whether a shadow is rendered around the image.")]
		public bool DrawBorderShadow
		{
			get
			{
				return this.drawBorderShadow;
			}

			set
			{
				if ( this.drawBorderShadow == value )
					return;

				this.drawBorderShadow = value;

				// Same pattern in every renderer-facing setter: update only renderers that already
				// exist, since later ones pick the value up in InitializeEditor.
				if ( this.HasImageRenderer )
					this.ImageRenderer.DrawBorderShadow = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.DrawBorderShadow = value;

				if ( base.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( UltraPictureBoxPropertyIds.DrawBorderShadow );
			}
		}

		/// <summary>
		/// The color of the border shadow. 'DrawShadowBorder' must be set to true
		/// </summary>
		[Category("Appearance")]
		[Description("The color of the border shadow. 'DrawShadowBorder' must be set to true.")]
		[DefaultValue(typeof(Color), null)]
		public Color BorderShadowColor
		{
			get
			{
				return this.borderShadowColor;
			}

			set
			{
				if ( this.borderShadowColor == value )
					return;
			
				this.borderShadowColor = value;

				if ( this.HasImageRenderer )
					this.ImageRenderer.BorderShadowColor = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.BorderShadowColor = value;

				if ( base.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowColor );
			}
		}		

		/// <summary>
		/// The extent of the border shadow. 'DrawBorderShadow' must be set to true
		/// </summary>

		[Category("Appearance")]
		[Description("The extent of the border shadow. 'DrawBorderShadow' must be set to true.")]
		[DefaultValue((byte)5)]
		public byte BorderShadowDepth
		{
			get
			{
				return this.borderShadowDepth;
			}

			set
			{
				if ( this.borderShadowDepth == value )
					return;
			
				this.borderShadowDepth = value;

				if ( this.HasImageRenderer )
					this.ImageRenderer.BorderShadowDepth = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.BorderShadowDepth = value;

				if ( base.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowDepth );
			}
		}		
				
		/// <summary>
		/// Indicates if the aspect ratio should be maintained when scaling the image
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates if the aspect ratio should be maintained when scaling the image.")]
		[DefaultValue(true)]
		public bool MaintainAspectRatio
		{
			get
			{
				return this.maintainAspectRatio;
			}

			set
			{
				if ( this.maintainAspectRatio == value )
					return;
			
				this.maintainAspectRatio = value;

				if ( this.HasImageRenderer )
					this.ImageRenderer.MaintainAspectRatio = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.MaintainAspectRatio = value;

				if ( base.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( UltraPictureBoxPropertyIds.MaintainAspectRatio );
			}
		}		

		/// <summary>
		/// Determines when the image should be scaled
		/// </summary>
		[Category("Appearance")]
		[Description("Determines when the image should be scaled.")]
		[DefaultValue(ScaleImage.Never)]
		public Infragistics.Win.ScaleImage ScaleImage
		{
			get
			{
				return this.scaleImage;
			}

			set
			{
				if ( this.scaleImage == value )
					return;
					
				// Checked after the equality test and before any state changes. For example,
				// (ScaleImage)99 throws InvalidEnumArgumentException and leaves the field and
				// renderers as they were.
				if ( !Enum.IsDefined( typeof( Infragistics.Win.ScaleImage ), value ) )
					throw new InvalidEnumArgumentException( "ScaleImage", (int) value, typeof( Infragistics.Win.ScaleImage ) );

				this.scaleImage = value;

				if ( this.HasImageRenderer )
					this.ImageRenderer.ScaleImage = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.ScaleImage = value;

				if ( base.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( UltraPictureBoxPropertyIds.ScaleImage );
			}
		}

		/// <summary>
		/// The style of border rendered around the control
		/// </summary>			
		[DefaultValue(Infragistics.Win.UIElementBorderStyle.Default)]
		[Category("Appearance")]
		[Description("The style of border rendered around the control.")]
		public Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}

			set
			{
				if ( this.borderStyle == value )
					return;
					
				if ( !Enum.IsDefined( typeof( Infragistics.Win.UIElementBorderStyle ), value ) )
					throw new InvalidEnumArgumentException( "BorderStyle", (int) value, typeof( Infragistics.Win.UIElementBorderStyle ) );

				// BorderStyle is not copied into the renderers; it is only stored and exposed
				// through BorderStyleResolved.
				this.borderStyle = value;

				if ( base.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderStyle );
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				// Default resolves to None, so with no border style set, no border is reported;
				// any other value is returned unchanged.
				if ( this.borderStyle == UIElementBorderStyle.Default )
					return UIElementBorderStyle.None;
				else
					return this.borderStyle;
			}
		}		
		
		/// <summary>
		/// The appearance for the control
		/// </summary>
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("The appearance for the control")]
		public Infragistics.Win.AppearanceBase Appearance
		{
			get
			{
				// Reading Appearance creates the holder and hooks the change handler, so a plain
				// read allocates; use HasAppearance to test without creating anything.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new Infragistics.Win.AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;

			}
			set
			{
				// The assignment goes through when there is no holder yet, when the holder has no
				// appearance, or when value is a different object. Assigning the object already
				// held does nothing and sends no notification.
				if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new Infragistics.Win.AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					
					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance
		{
			get
			{
				// False when the holder was never created, so this check never allocates one.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance()
		{
			// Designer serialization hook: Appearance is written only when one exists and the
			// holder itself reports something to serialize.
			return this.HasAppearance &&  this.appearanceHolder.ShouldSerialize();
		}
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Guarded, so resetting a control that never had an appearance creates no holder and
			// sends no notification.
			if (HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
			}
		}

		#region Obsolete/Hidden Properties

		/// <summary>
		/// These overrides only forward to the base control while hiding the members from the
		/// property grid and code completion.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}

			set
			{
				base.BackgroundImage = value;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}

			set
			{
				base.Font = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override System.Drawing.Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			
			set
			{
				base.ForeColor = value;
			}
		}

		// We want this turned off by default
		[DefaultValue(false)]
		public bool TabStop
		{
			// Both accessors forward to base.TabStop; the constructor sets it to false, which
			// matches the DefaultValue attribute.
			get{ return base.TabStop; }
			set{ base.TabStop = value; }
		}

		protected override System.Windows.Forms.ImeMode DefaultImeMode
		{
			// IME input is disabled by default for this control.
			get{ return System.Windows.Forms.ImeMode.Disable; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public System.Windows.Forms.ImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}

			set
			{
				base.ImeMode = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string Text
		{
			get
			{
				return base.Text;
			}

			set
			{
				base.Text = value;
			}
		}
		#endregion //Obsolete/Hidden Properties	
		#endregion Properties

		#region Methods
	
		/// <summary>
		/// called when a sub object of the appearnce holder notifies us of a property change.
		/// </summary>
		/// <param name="propChangeInfo">information about the property changes.</param>
		protected virtual void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			// Only changes whose source is the holder's root appearance redraw the control and are
			// passed on. The original propChangeInfo goes along with the Appearance id so
			// listeners can see what changed underneath.
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				if ( base.IsHandleCreated  )
					this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance, propChangeInfo );
			}
		}		
	
		/// <summary>
		/// Releases the Control. Overridden to unhook event handlers
		/// </summary>
		/// <param name="disposing">True if called from <see cref="Dispose()"/></param>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, the holder and renderers are left alone and only the base
			// runs.
			if ( disposing )
			{
				// unhook all the event handlers for the appearance holder.
				//
				if ( null != this.appearanceHolder )
				{
					// Detached before the reference is dropped, so the holder no longer calls
					// OnSubObjectPropChange on a disposed control.
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder = null;
				}

				if ( null != this.imageRenderer )
				{
					this.imageRenderer.Dispose();
					this.imageRenderer = null;
				}

				if ( null != this.imageRendererExternal )
				{
					this.imageRendererExternal.Dispose();
					this.imageRendererExternal = null;
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Copies the five settings that live on the renderer. BorderStyle and Appearance are not
		/// copied; the renderer gets those through the control element and the editor owner.
		/// </summary>
		private void InitializeEditor( Infragistics.Win.EmbeddableImageRenderer editor )
		{
			editor.DrawBorderShadow = this.drawBorderShadow;
			editor.BorderShadowColor = this.borderShadowColor;
			editor.BorderShadowDepth = this.borderShadowDepth;
			editor.MaintainAspectRatio = this.maintainAspectRatio;
			editor.ScaleImage = this.scaleImage;
		}

		Infragistics.Win.EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			// Outside users get ImageRendererExternal, a different instance from the one the
			// control draws with, although both read values through the same EditorOwner.
			get{ return this.ImageRendererExternal; }
		}

		/// <summary>
		/// Raises the ImageChanged event
		/// </summary>
		protected virtual void OnImageChanged( System.EventArgs e )
		{
			// With no subscribers the field is null, so the event is raised only when at least one
			// handler is attached.
			if ( this.ImageChanged != null )
				this.ImageChanged( this, e );
		}

		#endregion		

		#region New Events
		/// <summary>
		/// These events are redeclared with new only to hide them from the designer and code
		/// completion; each adds and removes handlers on the base event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event System.EventHandler Enter
		{
			add
			{
				base.Enter += value;
			}
			remove
			{
				base.Enter -= value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event System.EventHandler Leave
		{
			add
			{
				base.Leave += value;
			}
			remove
			{
				base.Leave -= value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event System.Windows.Forms.KeyEventHandler KeyDown
		{
			add
			{
				base.KeyDown += value;
			}
			remove
			{
				base.KeyDown -= value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event System.Windows.Forms.KeyEventHandler KeyUp
		{
			add
			{
				base.KeyUp += value;
			}
			remove
			{
				base.KeyUp -= value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event System.Windows.Forms.KeyPressEventHandler KeyPress
		{
			add
			{
				base.KeyPress += value;
			}
			remove
			{
				base.KeyPress -= value;
			}
		}
		#endregion //New Events		

		/// <summary>
		/// Bridges the renderer back to the control. Every member ignores ownerContext and reads
		/// straight from the one UltraPictureBox given to the constructor.
		/// </summary>
		protected internal class UltraPictureBoxEmbeddableEditorOwner : Infragistics.Win.EmbeddableEditorOwnerBase
		{
			private UltraPictureBox control;

			public UltraPictureBoxEmbeddableEditorOwner( UltraPictureBox pictureBox )
			{
				this.control = pictureBox;
			}

			public UltraPictureBox Control
			{
				get{ return this.control; }
			}

			public override bool DesignMode
			{
				// The renderer's design-mode flag follows the control's own DesignMode.
				get{ return this.control.DesignMode; }
			}

			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				// Always returns ImageRenderer, never ImageRendererExternal, even when the
				// external renderer is the one asking.
				return this.control.ImageRenderer;
			}

			public override object GetValue( object ownerContext )
			{
				// The renderer's value is Image, so whatever object is assigned there is what gets
				// rendered.
				return this.control.Image;
			}

			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				// Only the Value area gets the control's Appearance and the centring defaults;
				// every other area goes straight to the base resolution.
				if ( area == EmbeddableEditorArea.Value )
				{
					// The control's Appearance is merged first, so an alignment set there counts
					// as already set and the defaults below do not override it.
					if ( this.Control.HasAppearance )
						this.Control.Appearance.MergeData( ref appearance, ref requestedProps );

					AppearancePropFlags hAlignFlag = AppearancePropFlags.ImageHAlign;
			
					// For example, if ImageHAlign is requested and the Appearance did not set it,
					// the alignment becomes Center and the flag is cleared so the base does not
					// resolve it again. If the Appearance set Left, Left stays.
					if ( 0 != ( requestedProps & hAlignFlag ) &&
						!appearance.HasPropertyBeenSet( hAlignFlag ) )
					{
						appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
						requestedProps = requestedProps & ~hAlignFlag;
					}

					AppearancePropFlags vAlignFlag = AppearancePropFlags.ImageVAlign;
			
					if ( 0 != ( requestedProps & vAlignFlag ) &&
						!appearance.HasPropertyBeenSet( vAlignFlag ) )
					{
						// Same handling for the vertical axis: the image is centred vertically
						// unless the Appearance already set ImageVAlign.
						appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
						requestedProps = requestedProps & ~vAlignFlag;
					}
				}

				// The base resolves any properties still flagged in requestedProps, after the
				// horizontal and vertical alignment flags have been cleared above.
				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
			}
		
			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
				// MainUIElement is read through IUltraControlElement; if it is null, there is no
				// element tree yet and null is returned.
				UIElement element = ((IUltraControlElement)this.control).MainUIElement;

				if ( null == element )
					return null;

				// Searches the element tree for an EmbeddableUIElementBase descendant; the as-cast
				// gives null when none is found.
				return element.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
			}
		}
	}
}
