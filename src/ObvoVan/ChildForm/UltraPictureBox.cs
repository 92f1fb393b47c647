using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;


namespace ObvoVan.ChildForm
{
	/// <summary>
	/// A picture box control that supports borders, a border shadow, and image
	/// sizing options.
	/// </summary>
	[DefaultProperty("Image")]
	public class UltraPictureBox : UltraControlBase, IProvidesEmbeddableEditor
	{
		/// <summary>
		/// Invoked when the 'Image' property has been changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Invoked when the 'Image' property has been changed.")]
		public EventHandler ImageChanged;

		#region Private Members

		/// <summary>
		/// Two renderers are kept: this one draws the control itself through its own element, while
		/// the external one is handed out through IProvidesEmbeddableEditor, so outside users never
		/// share state with the control's own drawing.
		/// </summary>
		private EmbeddableImageRenderer imageRenderer		= null;
		private EmbeddableImageRenderer imageRendererExternal = null;
		private UltraPictureBoxEmbeddableEditorOwner editorOwner = null;

		/// <summary>
		/// Typed as object so any value the image renderer accepts can be bound; the setter
		/// compares by reference, so assigning an equal but different instance still counts as a
		/// change.
		/// </summary>
		private object image        = null;
		private UltraPictureBoxControlUIElement controlElement = null;

		private bool drawBorderShadow  = false;
		private Color borderShadowColor = Color.Empty;
		/// <summary>
		/// A byte, so the depth is limited to 0 through 255; the DefaultValue attribute on the
		/// property must stay in step with this initial value.
		/// </summary>
		private byte borderShadowDepth  = 5;
		private bool maintainAspectRatio = true;
		private ScaleImage scaleImage  = ScaleImage.Always;

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		private AppearanceHolder appearanceHolder = null;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
		#endregion // Private Members

        #region Public Constructors

        /// <summary>
        /// The control is kept out of focus and tab order, and paints itself entirely; double
        /// buffering is turned off here while transparent back colours are allowed.
        /// </summary>
        public UltraPictureBox()
		{
			// tabs shouldn't go to this control
			//
			this.TabStop = false;
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.DoubleBuffer, false);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}
        #endregion // Public Constructors

		#region Private/Internal Properties

		#region ImageRenderer

		/// <summary>
		/// Gets the instance of the EmbeddableImageRenderer associated with the control.
		/// </summary>
		protected internal EmbeddableImageRenderer ImageRenderer
		{
			get
			{
				if ( null == this.imageRenderer )
				{
					// The renderer is created on first use and then copies the current property
					// values, so settings made before creation still take effect.
					this.imageRenderer = new EmbeddableImageRenderer( this.EditorOwner );
					this.InitializeEditor( this.imageRenderer );
				}

				return this.imageRenderer;
			}
		}

		/// <summary>
		/// Lets setters update only a renderer that already exists instead of creating one through
		/// the lazy getter.
		/// </summary>
		protected bool HasImageRenderer
		{
			get
			{
				return null != this.imageRenderer;
			}
		}
		#endregion // ImageRenderer

		#region ImageRendererExternal

		/// <summary>
		/// Gets the image renderer exposed through IProvidesEmbeddableEditor.
		/// </summary>
		protected internal EmbeddableImageRenderer ImageRendererExternal
		{
			get
			{
				if ( null == this.imageRendererExternal )
				{
					this.imageRendererExternal = new EmbeddableImageRenderer( this.EditorOwner );
					this.InitializeEditor( this.imageRendererExternal );
				}

				return this.imageRendererExternal;
			}
		}

		protected bool HasImageRendererExternal
		{
			get
			{
				return null != this.imageRendererExternal;
			}
		}
		#endregion // ImageRendererExternal

		#region EditorOwner

		/// <summary>
		/// Gets the EmbeddableEditorOwner for the embeddable editor.
		/// </summary>
		protected internal virtual UltraPictureBoxEmbeddableEditorOwner EditorOwner
		{
			get
			{
				if ( null == this.editorOwner )
					this.editorOwner = new UltraPictureBoxEmbeddableEditorOwner( this );

				return this.editorOwner;
			}
		}

		#endregion // EditorOwner

		#endregion // Private/Internal Properties

		#region Protected/Internal Properties

		#region ControlUIElement

		/// <summary>
		/// Provides access to the ControlUIElement parent class implementation.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// create the element if necessary
				//
				if ( null == this.controlElement )
					this.controlElement = new UltraPictureBoxControlUIElement( this );

				return this.controlElement;
			}
		}
		#endregion // ControlUIElement

		#region DefaultSize

		/// <summary>
		/// Provides access to the DefaultSize parent class implementation.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				return new Size( 100, 50 );
			}
		}
		#endregion // DefaultSize

		#region SubObjectPropChangeHandler

		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion // SubObjectPropChangeHandler
		
		#endregion // Protected/Internal Properties

		#region Public Properties

		#region Image

		/// <summary>
		/// Determines the image displayed by the control.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(null)]
		[Bindable( true )]
		[Description("The image displayed by the control.")]
		public object Image
		{
			get
			{
				return this.image;
			}

			set
			{
				// Reference comparison; returning early keeps ImageChanged and the property
				// notification from firing when the same object is assigned again.
				if ( value == this.image )
					return;

                this.image = value;

				// dirty the elements because something may have changed
				//
				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				// notify listeners a subobject's property changed
				//
				this.NotifyPropChange( UltraPictureBoxPropertyIds.Image );
				// ImageChanged fires after the property notification, and only when the value
				// really changed.
				this.OnImageChanged( new EventArgs() );
			}
		}

		#endregion // Image

		#region DrawBorderShadow

		/// <summary>
		/// Determines if a shadow is drawn around the image.
		/// </summary>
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
				if ( value == this.drawBorderShadow )
					return;

				this.drawBorderShadow = value;

				// if the image renderer has been created, update its property as well
				//
				if ( this.HasImageRenderer )
					this.ImageRenderer.DrawBorderShadow = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.DrawBorderShadow = value;

				// dirty the elements because something may have changed
				//
				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				// notify listeners a subobject's property changed
				//
				this.NotifyPropChange( UltraPictureBoxPropertyIds.DrawBorderShadow );
			}
		}

		#endregion // DrawBorderShadow

		#region BorderShadowColor

		/// <summary>
		/// Determines the border shadow color.
		/// </summary>
		[Description("The color of the border shadow. 'DrawShadowBorder' must be set to true.")]
		[DefaultValue(typeof(Color), null)]
		[Category("Appearance")]
		public Color BorderShadowColor
		{
			get
			{
				return this.borderShadowColor;
			}

			set
			{
				if ( value == this.borderShadowColor )
					return;

				this.borderShadowColor = value;

				// if the image renderer has been created, update its property as well
				//
				if ( this.HasImageRenderer )
					this.ImageRenderer.BorderShadowColor = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.BorderShadowColor = value;

				// dirty the elements because something may have changed
				//
				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				// notify listeners a subobject's property changed
				//
				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowColor );
			}
		}

		#endregion // BorderShadowColor

		#region BorderShadowDepth

		/// <summary>
		/// Gets or sets the depth of the border shadow.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue((byte)5)]
		[Description("The extent of the border shadow. 'DrawBorderShadow' must be set to true.")]
		public byte BorderShadowDepth
		{
			get
			{
				return this.borderShadowDepth;
			}

			set
			{
				if ( value == this.borderShadowDepth )
					return;

				this.borderShadowDepth = value;

				// if the image renderer has been created, update its property as well
				//
				if ( this.HasImageRenderer )
					this.ImageRenderer.BorderShadowDepth = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.BorderShadowDepth = value;

				// dirty the elements because something may have changed
				//
				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				// notify listeners a subobject's property changed
				//
				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowDepth );
			}
		}

		#endregion // BorderShadowDepth

		#region MaintainAspectRatio

		/// <summary>
		/// Determines if the aspect ratio should be maintained when scaling the image.
		/// </summary>
		[Description("Indicates if the aspect ratio should be maintained when scaling the image.")]
		[DefaultValue(true)]
		[Category("Appearance")]
		public bool MaintainAspectRatio
		{
			get
			{
				return this.maintainAspectRatio;
			}

			set
			{
				if ( value == this.maintainAspectRatio )
					return;

				this.maintainAspectRatio = value;

				// if the image renderer has been created, update its property as well
				//
				if ( this.HasImageRenderer )
					this.ImageRenderer.MaintainAspectRatio = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.MaintainAspectRatio = value;

				// dirty the elements because something may have changed
				//
				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				// notify listeners a subobject's property changed
				//
				this.NotifyPropChange( UltraPictureBoxPropertyIds.MaintainAspectRatio );
			}
		}

		#endregion // MaintainAspectRatio

		#region ScaleImage

		/// <summary>
		/// Determines when the image should be scaled.
		/// </summary>
		[Description("Determines when the image should be scaled.")]
		[DefaultValue( ScaleImage.Always )]
		[Category("Appearance")]
		public ScaleImage ScaleImage
		{
			get
			{
				return this.scaleImage;
			}

			set
			{
				if ( value == this.scaleImage )
					return;

				// Rejected before the field is written, so an undefined value never reaches the
				// renderers.
				if ( !Enum.IsDefined( typeof(ScaleImage), value ) )
					throw new InvalidEnumArgumentException( "ScaleImage", (int)value, typeof(ScaleImage) );

				this.scaleImage = value;

				// if the image renderer has been created, update its property as well
				//
				if ( this.HasImageRenderer )
					this.ImageRenderer.ScaleImage = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.ScaleImage = value;

				// dirty the elements because something may have changed
				//
				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				// notify listeners a subobject's property changed
				//
				this.NotifyPropChange( UltraPictureBoxPropertyIds.ScaleImage );
			}
		}

		#endregion // ScaleImage

		#region BorderStyle

		/// <summary>
		/// Indicates the border style.
		/// </summary>
		[DefaultValue( UIElementBorderStyle.Default )]
		[Description("The style of border rendered around the control.")]
		[Category("Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}

			set
			{
				if ( value == this.borderStyle )
					return;

				if ( !Enum.IsDefined( typeof(UIElementBorderStyle), value ) )
					throw new InvalidEnumArgumentException( "BorderStyle", (int)value, typeof(UIElementBorderStyle) );

				this.borderStyle = value;

				// dirty the elements because something may have changed
				//
				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				// notify listeners a subobject's property changed
				//
				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderStyle );
			}
		}

		/// <summary>
		/// Returns the resolved border style; no border is drawn if BorderStyle is 
		/// set to UIElementBorderStyle.Default.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				// Default is resolved to None, so the control has no border unless a style is set
				// explicitly.
				if ( this.borderStyle == UIElementBorderStyle.Default )
					return UIElementBorderStyle.None;
				else
					return this.borderStyle;
			}
		}

		#endregion // BorderStyle

		#region Appearance

		/// <summary>
		/// Indicates the appearance properties for the control
		/// </summary>
		[Category("Appearance")]
		[Description("The appearance for the control")]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					// The handler is hooked once, when the holder is created, and unhooked in
					// Dispose; creating a holder anywhere else must do the same.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// The assignment is skipped only when an equal appearance is already held, which
				// avoids a needless change notification.
				if ( null == this.appearanceHolder ||
					 !this.appearanceHolder.HasAppearance ||
					 this.appearanceHolder.Appearance != value )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the object has an appearance instance.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] 
		[Browsable( false )]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance on this object needs to be serialized
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAppearance()
		{
			// Nothing is serialized when no appearance object has been created, so reading this
			// never forces one into existence.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance property to its default settings
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			// When no appearance exists there is nothing to reset and no notification is raised.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
				
			}
		}
		#endregion // Appearance

		#region BackgroundImage overridden...

		/// <summary>
		/// Restrict access to base class implementations
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public override Image BackgroundImage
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
		#endregion BackgroundImage overridden...

		#region Font overridden...

		/// <summary>
		/// Restrict access to base class implementations
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public override Font Font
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
		#endregion Font overridden...

		#region ForeColor overridden...

		/// <summary>
		/// Restrict access to base class implementations
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public override Color ForeColor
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
		#endregion ForeColor overridden...

		#region TabStop overridden...

		/// <summary>
		/// Returns or sets a value indicating if the control can receive focus.
		/// </summary>
		[DefaultValue(false)]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}

			set
			{
				base.TabStop = value;
			}
		}
		#endregion TabStop overridden...

		#region ImeMode overridden...

		/// <summary>
		/// Restrict access to base class implementations
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public new ImeMode ImeMode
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

		/// <summary>
		/// Provides access to the default ImeMode for the control. In this case Disable
		/// </summary>
		protected override ImeMode DefaultImeMode
		{
			get
			{
				return ImeMode.Disable;
			}
		}
		#endregion ImeMode overridden...

		#region Text overridden...

		/// <summary>
		/// Restrict access to base class implementations
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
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
		#endregion Text overridden...

		#endregion // Public Properties

		#region Hidden Events

		/// <summary>
		/// Restrict access to base class implementations
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new event EventHandler Enter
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

		/// <summary>
		/// Restrict access to base class implementations
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public new event EventHandler Leave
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

		/// <summary>
		/// Restrict access to base class implementations
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new event KeyEventHandler KeyDown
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

		/// <summary>
		/// Restrict access to base class implementations
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public new event KeyEventHandler KeyUp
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

		/// <summary>
		/// Restrict access to base class implementations
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public new event KeyPressEventHandler KeyPress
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

		#endregion // Hidden Events

		#region Protected Methods

		#region OnImageChanged

		/// <summary>
		/// Raises the ImageChanged event.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected virtual void OnImageChanged( EventArgs e )
		{
			if ( null != this.ImageChanged )
				this.ImageChanged( this, e );
		}
		#endregion // OnImageChanged

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when the PropChange notification of a subobject is received.
		/// </summary>
		/// <param name="propChangeInfo">The PropChangeInfo object containing information about the change</param>
		protected virtual void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			// compare against the root appearance, since the same appearance may be
			// assigned to multiple objects
			//
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				// dirty the elements because something may have changed
				//
				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements();

				// notify listeners a subobject's property has changed
				//
				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance, propChangeInfo );
			}
		}
		#endregion // OnSubObjectPropChanged

		#region Dispose

		/// <summary>
		/// Overridden. Called to release resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// The handler is detached before the holder is dropped, so a shared appearance
				// keeps no reference back to a disposed control.
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder = null;
				}
				if ( null != this.imageRenderer )
				{
					this.imageRenderer.Dispose( );
					this.imageRenderer = null;
				}
				if ( null != this.imageRendererExternal )
				{
					this.imageRendererExternal.Dispose( );
					this.imageRendererExternal = null;
				}
			}
			
			base.Dispose( disposing );
		}
		#endregion Dispose

		#endregion // Protected Methods

		#region Private Methods

		#region InitializeEditor

		/// <summary>
		/// Initializes an embeddable editor with object properties.
		/// </summary>
		/// <param name="editor">The editor to initialize.</param>
		private void InitializeEditor( EmbeddableImageRenderer editor )
		{
			editor.DrawBorderShadow = this.drawBorderShadow;
			editor.BorderShadowColor = this.borderShadowColor;
			editor.BorderShadowDepth = this.borderShadowDepth;
			editor.MaintainAspectRatio = this.maintainAspectRatio;
			editor.ScaleImage = this.scaleImage;
		}
		#endregion // InitializeEditor

		#endregion // Private Methods

		#region IProvidesEmbeddableEditor Members

		/// <summary>
		/// Outside users get the external renderer, not the one the control draws with.
		/// </summary>
		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get { return this.ImageRendererExternal; }
		}

		#endregion

		#region UltraPictureBoxEmbeddableEditorOwner Helper class
		/// <summary>
		/// Manages the embeddable editors for the UltraPictureBox object.
		/// </summary>
		protected internal class UltraPictureBoxEmbeddableEditorOwner : EmbeddableEditorOwnerBase
		{
			private UltraPictureBox control;

			/// <summary>
			/// Initializes a new <see cref="UltraPictureBoxEmbeddableEditorOwner"/>
			/// </summary>
			/// <param name="pictureBox">The parent control.</param>
			public UltraPictureBoxEmbeddableEditorOwner( UltraPictureBox pictureBox )
			{
				this.control = pictureBox;
			}

			/// <summary>
			/// Gets the parent control
			/// </summary>
			public UltraPictureBox Control
			{
				get { return this.control; }
			}

			/// <summary>
			/// Gets the design mode indicator from the parent control.
			/// </summary>
			public override bool DesignMode
			{
				get { return this.control.DesignMode; }
			}

			/// <summary>
			/// Gets the editor based on the owner context.
			/// </summary>
			/// <param name="ownerContext">The owner context.</param>
			/// <returns>The editor to be used for the specified owner context.</returns>
			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				// The owner always returns the control's own renderer, whatever the context, so
				// the control's element is drawn with it.
				return this.control.ImageRenderer;
			}

			/// <summary>
			/// Gets the value based on the owner context.
			/// </summary>
			/// <param name="ownerContext">The owner context.</param>
			/// <returns>The value to be used for the specified owner context.</returns>
			public override object GetValue( object ownerContext )
			{
				return this.control.Image;
			}

			/// <summary>
			/// Returns whether an appearance has been resolved.
			/// </summary>
			/// <param name="ownerContext">The owner context.</param>
			/// <param name="appearance">The resolved appearance data.</param>
			/// <param name="requestedProps">The requested properties.</param>
			/// <param name="area">The area being processed.</param>
			/// <param name="hotTracking">The state of hottracking.</param>
			/// <param name="customArea">The custom area.</param>
			/// <returns>A boolean value indicating whether the appearance has been resolved.</returns>
			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				// only apply the appearance to the default area
				//
				if ( area == EmbeddableEditorArea.Default )
				{
					// merge the data
					//
					if ( this.Control.HasAppearance )
						this.Control.Appearance.MergeData( ref appearance, ref requestedProps );

					// force default horizontal alignment to center
					//
					if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
					{
						appearance.ImageHAlign = HAlign.Center;
						requestedProps &= ~AppearancePropFlags.ImageHAlign;
					}

					// force default vertical alignment to middle
					//
					if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
					{
						appearance.ImageVAlign = VAlign.Middle;
						requestedProps &= ~AppearancePropFlags.ImageVAlign;
					}
				}

				// delegate back to the base class
				//
				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
			}

			/// <summary>
			/// Gets the editor element.
			/// </summary>
			/// <param name="ownerContext">The owner context.</param>
			/// <returns>The editor element.</returns>
			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
                // Null before the control has built its element tree, and then no editor element
                // is returned.
                UIElement mainUIElement = ((IUltraControlElement)this.control).MainUIElement;

				if ( null == mainUIElement )
					return null;

				// get the element via its descendants and return (EmbeddableUIElementBase)
				//
				return mainUIElement.GetDescendant( typeof(EmbeddableUIElementBase) ) as EmbeddableUIElementBase;
			}
		}
		#endregion // UltraPictureBoxEmbeddableEditorOwner Helper class
	}

	/// <summary>
	/// The control element for UltraPictureBox.
	/// </summary>
	public class UltraPictureBoxControlUIElement : ControlUIElementBase
	{
		private EmbeddableUIElementBase imageRendererElement = null;

		/// <summary>
		/// Initializes a new instance of the UltraPictureBoxControlUIElement with a container control.
		/// </summary>
		/// <param name="pictureBox"></param>
		public UltraPictureBoxControlUIElement( UltraPictureBox pictureBox )
			: base( pictureBox, pictureBox )
		{
		}

		#region BorderStyle

		/// <summary>
		/// Indicates the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.PictureBox.BorderStyleResolved;
			}
		}
		#endregion // BorderStyle

		#region PictureBox

		/// <summary>
		/// Returns the cast control.
		/// </summary>
		public UltraPictureBox PictureBox
		{
			get
			{
				return (UltraPictureBox)this.Control;
			}
		}
		#endregion PictureBox

		#region ImageRendererElement

		/// <summary>
		/// Gets the image renderer element from the editor.
		/// </summary>
		private EmbeddableUIElementBase ImageRendererElement
		{
			get
			{
				UltraPictureBox pictureBox = this.PictureBox;

				// The last element is passed back in so the renderer can reuse it instead of
				// creating a new one on each layout.
				this.imageRendererElement = pictureBox.ImageRenderer.GetEmbeddableElement( this, pictureBox.EditorOwner, pictureBox, true, true, true, false, this.imageRendererElement );

				return this.imageRendererElement;
			}
		}
		#endregion // ImageRendererElement

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;

			// Children are rebuilt on every layout, so only the single image element is ever
			// present.
			this.ChildElements.Clear();

			UIElement element;

			element = ImageRendererElement;
			// The image fills the area inside the border, so changing BorderStyle changes the
			// image area.
			element.Rect = this.RectInsideBorders;
			this.ChildElements.Add( element );
		}
		#endregion // PositionChildElements
	}
}
