using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using C1.Util.Localization;


namespace C1.Win.C1Chart {
	#region FillStyle
	/// <summary>
	///     Represents a FillStyle for a Chart element which are intended to gets 
	///		multicolor or textured fill, such as the fill to the area of the 
	///		TextStyle class, EllipseStyle class, RectStyle class and MarkerStyle class.
	/// </summary>
	[TypeConverter(typeof(FillStyleConverter))]
	[Editor(typeof(FillStyleEditor), typeof(UITypeEditor))]
	public class FillStyle : IDisposable {

		#region Fields
		private Color m_color1 = Color.Empty;
		private Color m_color2 = Color.White;
		private FillTypeEnum m_fillType;
		private HatchStyleEnum m_hatchStyle;
		private Image m_image;
		private GradientStyleEnum m_gradientStyle = GradientStyleEnum.Horizontal;
		private byte m_alpha = 255;

		internal iNotifyChanges changeNotifier;
		
		/// <summary>
		/// Brushes are cached and reused across paints; they are owned here and released by Dispose
		/// or when a setting they depend on changes.
		/// </summary>
		private SolidBrush _solidBrush;
		private TextureBrush _textureBrush;
		private HatchBrush _hatchBrush;
		private Brush _gradientBrush;
		#endregion

		#region Constructors
		/// <summary>
		///		Creates empty instance of the <see cref="FillStyle"/> class.
		///	</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public FillStyle() {}

		/// <summary>
		///		Creates instance of the <see cref="FillStyle"/> class.
		///	</summary>
		///	<param name="parent">Parent object.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public FillStyle( iNotifyChanges parent ) {
			// the parent is told about changes through its NotifyChanges method
			// so that the chart is redrawn with the new settings
			changeNotifier = parent;
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		///     Call <b>Dispose</b> when you are finished using the <see cref="FillStyle"/>. 
		///     The <see cref="Dispose"/> method releases the brushes and the image 
		///     held by the <see cref="FillStyle"/>.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public void Dispose() {
			if( _solidBrush != null ) {
				_solidBrush.Dispose();
				_solidBrush = null;
			}
			if( _textureBrush != null ) {
				_textureBrush.Dispose();
				_textureBrush = null;
			}
			if( _hatchBrush != null ) {
				_hatchBrush.Dispose();
				_hatchBrush = null;
			}
			if( _gradientBrush != null ) {
				_gradientBrush.Dispose();
				_gradientBrush = null;
			}

			if( m_image != null ) {
				m_image.Dispose();
				m_image = null;
			}					
		}
		#endregion

		#region Methods

		/// <summary>
		/// The solid brush is kept because GetBrush updates its color in place; only the brushes
		/// baked from color, style or image are dropped.
		/// </summary>
		private void _ResetBrushes() {
			if( _textureBrush != null ) {
				_textureBrush.Dispose();
				_textureBrush = null;
			}
			if( _hatchBrush != null ) {
				_hatchBrush.Dispose();
				_hatchBrush = null;
			}
			if( _gradientBrush != null ) {
				_gradientBrush.Dispose();
				_gradientBrush = null;
			}
		}

		internal void NotifyChanged() {
			if( changeNotifier != null ) changeNotifier.NotifyChanges();
		}

		/// <summary>
		/// Copies settings but not cached brushes or the change notifier; the image reference is
		/// shared, so disposing either style disposes the image the other still holds.
		/// </summary>
		internal void CopyFrom( FillStyle source ) {
			m_alpha = source.m_alpha;
			m_color1 = source.m_color1;
			m_color2 = source.m_color2;
			m_fillType = source.m_fillType;
			m_gradientStyle = source.m_gradientStyle;
			m_hatchStyle = source.m_hatchStyle;
			m_image = source.m_image;
			_ResetBrushes();
		}

		#endregion

		#region Properties
		/// <summary>
		///		Gets or sets the fill color.
		///	</summary>
		/// <value>
		///		Default value is <see cref="Color.Empty"/>.
		/// </value>
		[XmlAttribute]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizationText("Gets or sets the fill color")]
		public Color Color1 {
			get {
				// When owned by a series or point style, the line color is the single source of
				// truth, so the fill and the legend always show the same color.
				if (changeNotifier is ChartDataSeries) 
					return ((ChartDataSeries)changeNotifier).LineStyle.Color;
				else
					if (changeNotifier is PointStyle)
						return ((PointStyle)changeNotifier).LineStyle.Color;
				return m_color1;
			}
			set {
				if( m_color1 != value ) {
					m_color1 = value;
					// also set the color of series for legend consistency
					if (changeNotifier is ChartDataSeries) 
						((ChartDataSeries)changeNotifier).LineStyle.Color = value;
					else
						if (changeNotifier is PointStyle)
							((PointStyle)changeNotifier).LineStyle.Color = value;
					_ResetBrushes();
					NotifyChanged();
				}
			}
		}

		/// <summary>
		///		Gets a value indicating whether the <see cref="Color1"/> property should be persisted.
		///	</summary>
		/// <returns>
		///		<b>true</b> if the property value has been changed from 
		///		the default; otherwise, <b>false</b>.
		///	</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeColor1() {
			// Color1 lives in the owner's line style for series and point styles, so it is
			// persisted only for other owners, and never for a style without a notifier.
			return ( changeNotifier != null && !(changeNotifier is ChartDataSeries) && !(changeNotifier is PointStyle));
		}

		/// <summary>
		///		Gets or sets the second fill color.
		///	</summary>
		/// <value>
		///		Default value is <see cref="Color.White"/>.
		///	</value>
		[XmlAttribute]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizationText("Gets or sets the second fill color")]
		public Color Color2 {
			get {
				return m_color2;
			}
			set {
				if( m_color2 != value ) {
					m_color2 = value;
					_ResetBrushes();
					NotifyChanged();
				}
			}
		}

		/// <summary>
		///		Gets a value indicating whether the <see cref="Color2"/> property should be persisted.
		///	</summary>
		/// <returns>
		///		<b>true</b> if the property value has been changed from 
		///		the default; otherwise, <b>false</b>.
		///	</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public bool ShouldSerializeColor2() {
			return m_color2 != Color.White;
		}

		/// <summary>
		///		Gets or sets the fill type.
		///	</summary>
		[XmlAttribute]
		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizationText("Gets or sets the fill type")]
		public FillTypeEnum FillType {
			get {
				return m_fillType;
			}
			set {
				if( m_fillType != value ) {
					m_fillType = value;
					NotifyChanged();
				}
			}
		}

		/// <summary>
		///		Gets or sets the fill gradient style.
		///	</summary>
		/// <value>
		///		<para>Default value is <see cref="GradientStyleEnum.Horizontal"/>.</para>
		///		<para>
		///		Specifies the style of a transition between first and second color the fill area.
		///		</para>
		///	</value>
		/// <remarks><see cref="FillType"/> property should be identified as 
        ///		<see cref="FillTypeEnum.Gradient"/> to use the specified gradient.</remarks>
		[XmlAttribute]
		[DefaultValue(1)]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizationText("Gets or sets the fill gradient style")]
		public GradientStyleEnum GradientStyle {
			get {
				return m_gradientStyle;
			}
			set {
				if( m_gradientStyle != value ) {
					m_gradientStyle = value;
					// Only the gradient brush depends on this setting; a redraw is needed only
					// when the gradient fill is in use.
					if( _gradientBrush != null ) {
						_gradientBrush.Dispose();
						_gradientBrush = null;
					}

					if( m_fillType == FillTypeEnum.Gradient )
						NotifyChanged();
				}
			}
		}

		/// <summary>
		///	Gets or sets the fill hatch style.
		/// </summary>
		/// <value>
		///		Specifies the style of a hatching a fill area.
		///	</value>
		/// <remarks><see cref="FillType"/> property should be identified as
        ///		<see cref="FillTypeEnum.Hatch"/> to use the specified pattern.</remarks>
		[XmlAttribute]
		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizationText("Gets or sets the fill hatch style")]
		public HatchStyleEnum HatchStyle {
			get {
				return m_hatchStyle;
			}
			set {
				if( m_hatchStyle != value ) {
					m_hatchStyle = value;

					// Only the hatch brush depends on this setting; a redraw is needed only when
					// the hatch fill is in use.
					if( _hatchBrush != null ) {
						_hatchBrush.Dispose();
						_hatchBrush = null;
					}

					if( m_fillType == FillTypeEnum.Hatch )
						NotifyChanged();
				}
			}
		}

		/// <summary>
		///	Gets or sets the fill image.
		/// </summary>
		/// <value>
		///	Specifies the image to fill.
		///</value>
		/// <remarks><see cref="FillType"/> property should be identified as
        ///		<see cref="FillTypeEnum.Texture"/> to use the specified texture.</remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizationText("Gets or sets the fill image")]
		public Image Image {
			get {
				return m_image;
			}
			set {
				if( m_image != value ) {
					// The old texture brush is dropped before the image is swapped so it is never
					// reused with the previous image; the old image itself is not disposed here.
					if( _textureBrush != null ) {
						_textureBrush.Dispose();
						_textureBrush = null;
					}

					m_image = value;
					if (m_fillType == FillTypeEnum.Texture)
						NotifyChanged();
				}
			}
		}

		/// <summary>
		///	Gets or sets the fill alpha value(transparancy).
		/// </summary>
		/// <value>
		///	Specifies the alpha value of the fill.
		///</value>
		[XmlAttribute]
		[DefaultValue((byte)255)]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizationText("Gets or sets the fill alpha value(transparancy)")]
		public byte Alpha {
			get {
				return m_alpha;
			}
			set {
				if( m_alpha != value ) {
					m_alpha = value;

					_ResetBrushes();
					
					NotifyChanged();
				}
			}
		}


		/// <summary>
		/// Used to decide whether the style differs from a new instance; Color2 is checked through
		/// its serialization rule, which compares against white.
		/// </summary>
		internal bool IsDefaultExcludingColor1 {
			get {
				return ( m_fillType == default(FillTypeEnum)
					  && m_hatchStyle == default(HatchStyleEnum) 
					  && m_gradientStyle == GradientStyleEnum.Horizontal 
					  && m_image == null 
					  && m_alpha == 255 
					  && !ShouldSerializeColor2()
					);
			}
		}

		internal bool IsDefault {
			get {
				return IsDefaultExcludingColor1 
					   && !ShouldSerializeColor1();
			}
		}


		internal Color AlphaColor1 {
			get {
				// A color already carrying its own transparency wins over Alpha; Alpha is applied
				// only to opaque colors, so 255 leaves colors untouched.
				if( Color1.A != 255 || m_alpha == 255 ) 
					return Color1;
				return Color.FromArgb( m_alpha, Color1 );
			}
		}
		internal Color AlphaColor2 {
			get {
				if( Color2.A != 255 || m_alpha == 255 ) 
					return Color2;
				return Color.FromArgb( m_alpha, Color2 );
			}
		}


		internal Brush GetBrush( RectangleF bounds ) {
			Color c1 = this.AlphaColor1;
			Color c2 = this.AlphaColor2;

			switch( m_fillType ) {
				case FillTypeEnum.Gradient:
					// A gradient fill with the default gradient style falls through to the solid
					// brush.
					if (m_gradientStyle == default(GradientStyleEnum))
						break;
					// A zero-sized area yields no brush; callers must accept null here.
					if( bounds.Width == 0 || bounds.Height == 0 ) return null;
					// The gradient depends on the bounds, so it is rebuilt on every call and the
					// previous one disposed.
					if( _gradientBrush != null ) _gradientBrush.Dispose();

					_gradientBrush = FillStyle.CreateGradientBrush( c1, c2, bounds, m_gradientStyle );

					return _gradientBrush;

				case FillTypeEnum.Hatch:
					if( m_hatchStyle != HatchStyleEnum.None ) {
						if( _hatchBrush == null )
							_hatchBrush = new HatchBrush( (HatchStyle)m_hatchStyle, c2, c1 );
						return _hatchBrush;
					}
					break;

				case FillTypeEnum.Texture:
					if( m_image != null ) {
						if( _textureBrush == null ) {
							// Constructing the texture brush can throw for some images; on failure
							// the fill degrades to the solid brush and the attempt repeats on the
							// next call.
							try {
								_textureBrush = new TextureBrush( m_image, WrapMode.Tile );
								return _textureBrush;
							}
							catch {
								_textureBrush = null;
							}
						}
						else 
							return _textureBrush;
					}
					break;
			}
			// Fallback for every case above that did not return: the cached solid brush is
			// recolored in place rather than recreated.
			if( _solidBrush != null ) {
				if (_solidBrush.Color != c1)
					_solidBrush.Color = c1;
			}
			else
				_solidBrush = new SolidBrush( c1 );
			return _solidBrush;
		}

		internal static Brush CreateGradientBrush( Color color1, Color color2,
			RectangleF rect, GradientStyleEnum gradientStyle ) {
			PointF p1 = PointF.Empty;
			PointF p2 = PointF.Empty;
			PathGradientBrush pgBrush = null;

			// Empty colors or an area of one pixel or less give no brush; GetBrush passes this
			// null on to its caller.
			if( color1.IsEmpty || color2.IsEmpty || rect.Width <= 1 || rect.Height <= 1 )
				return null;

			switch( gradientStyle ) {
				case GradientStyleEnum.Horizontal:
					p1.X = rect.Left; p1.Y = rect.Top;
					p2.X = rect.Right; p2.Y = rect.Top;
					break;
				case GradientStyleEnum.Vertical:
					p1.X = rect.Left; p1.Y = rect.Top;
					p2.X = rect.Left; p2.Y = rect.Bottom;
					break;
				case GradientStyleEnum.Diagonal:
					p1.X = rect.Left; p1.Y = rect.Bottom;
					p2.X = rect.Right; p2.Y = rect.Top;
					break;
				case GradientStyleEnum.DiagonalBack:
					p1.X = rect.Left; p1.Y = rect.Top;
					p2.X = rect.Right; p2.Y = rect.Bottom;
					break;
				case GradientStyleEnum.Radial:
					// The ellipse is enlarged so it passes through the rectangle corners, keeping
					// the whole area inside the gradient path. For a 100 x 50 rect, k = 4, rx =
					// sqrt(2500 + 4*625) + 1 = 71 and ry = sqrt(625 + 625) + 1 = 36.
					float centerX = (rect.Left + rect.Right) / 2;
					float centerY = (rect.Top + rect.Bottom) / 2;

					GraphicsPath path = new GraphicsPath();
					double k = (double)rect.Width / (double)rect.Height;
					k *= k;
					double root1 = rect.Width / 2;
					root1 *= root1;
					double root2 = rect.Height / 2;
					root2 *= root2;
					// Bring left, right, top and bottom points of the gradient rect on to the ellipse (x1,y1),(x2,y2),(x3,y3),(x4,y4)
					// Calculated equation of ellipse here is x^2/a^2 + y^2/b^2  = 1
					// Solved resulting equation to get points on the ellipse.
					int rx = (int)Math.Sqrt( root1 + k * root2 ) + 1;
					int ry = (int)Math.Sqrt( root1 / k + root2 ) + 1;
					path.AddEllipse( centerX - rx, centerY - ry, rx * 2, ry * 2 );

					pgBrush = new PathGradientBrush( path );
					pgBrush.CenterPoint = new PointF( centerX, centerY );
					pgBrush.CenterColor = color1;
					pgBrush.SurroundColors = new Color[]{ color2 };
					return pgBrush;

				case GradientStyleEnum.FromCenter:
					PointF [] points = new PointF[4];
					points[0] = new PointF(rect.Left, rect.Top);
					points[1] = new PointF(rect.Left, rect.Bottom);
					points[2] = new PointF(rect.Right, rect.Bottom);
					points[3] = new PointF(rect.Right, rect.Top);

					pgBrush = new PathGradientBrush( points );
					pgBrush.CenterPoint = new PointF( ( rect.Left + rect.Right ) / 2, ( rect.Top + rect.Bottom ) / 2 );
					pgBrush.CenterColor = color1;
					pgBrush.SurroundColors = new Color[]{ color2, color2, color2, color2 };
					return pgBrush;

				case GradientStyleEnum.VerticalCenter:
				{
					// Six points give the mid-left and mid-right vertices color1, so the first
					// color forms a horizontal band through the middle fading to color2 at top and
					// bottom.
					float midY = ( rect.Top + rect.Bottom ) / 2;
					PointF [] vCenterpoints = new PointF[ 6 ];
					vCenterpoints[0] = new PointF(rect.Left, rect.Top);
					vCenterpoints[1] = new PointF(rect.Left, midY);
					vCenterpoints[2] = new PointF(rect.Left, rect.Bottom);
					vCenterpoints[3] = new PointF(rect.Right, rect.Bottom);
					vCenterpoints[4] = new PointF(rect.Right, midY);
					vCenterpoints[5] = new PointF(rect.Right, rect.Top);

					pgBrush = new PathGradientBrush( vCenterpoints );
					pgBrush.CenterColor = color1;
					pgBrush.SurroundColors = new Color[]{ color2, color1, color2, color2, color1, color2 };
					return pgBrush;
				}

				case GradientStyleEnum.HorizontalCenter:
				{
					// The mid-bottom and mid-top vertices take color1, forming a vertical band of
					// the first color fading to color2 at the left and right edges.
					float midX = ( rect.Left + rect.Right ) / 2;
					PointF [] hCenterpoints = new PointF[ 6 ];
					hCenterpoints[0] = new PointF(rect.Left, rect.Top);
					hCenterpoints[1] = new PointF(rect.Left, rect.Bottom);
					hCenterpoints[2] = new PointF(midX, rect.Bottom);
					hCenterpoints[3] = new PointF(rect.Right, rect.Bottom);
					hCenterpoints[4] = new PointF(rect.Right, rect.Top);
					hCenterpoints[5] = new PointF(midX, rect.Top);


					pgBrush = new PathGradientBrush( hCenterpoints );
					pgBrush.CenterColor = color1;
					pgBrush.SurroundColors = new Color[]{ color2, color2, color1, color2, color2, color1 };
					return pgBrush;
				}

				case GradientStyleEnum.DiagonalCenter:
				{
					PointF [] dCenterpoints = new PointF[ 4 ];
					dCenterpoints[0] = new PointF(rect.Left, rect.Top);
					dCenterpoints[1] = new PointF(rect.Left, rect.Bottom);
					dCenterpoints[2] = new PointF(rect.Right, rect.Bottom);
					dCenterpoints[3] = new PointF(rect.Right, rect.Top);

					pgBrush = new PathGradientBrush( dCenterpoints );
					pgBrush.CenterColor = color1;
					// Surround colors match the corner order top-left, bottom-left, bottom-right,
					// top-right, so color1 lies along the top-left to bottom-right diagonal.
					pgBrush.SurroundColors = new Color[]{ color1, color2, color1, color2 };
					return pgBrush;
				}

				case GradientStyleEnum.DiagonalBackCenter:
				{
					PointF [] dbkCenterpoints = new PointF[ 4 ];
					dbkCenterpoints[0] = new PointF(rect.Left, rect.Top);
					dbkCenterpoints[1] = new PointF(rect.Left, rect.Bottom);
					dbkCenterpoints[2] = new PointF(rect.Right, rect.Bottom);
					dbkCenterpoints[3] = new PointF(rect.Right, rect.Top);

					pgBrush = new PathGradientBrush( dbkCenterpoints );
					pgBrush.CenterColor = color1;
					// With the same corner order, color1 lies along the bottom-left to top-right
					// diagonal.
					pgBrush.SurroundColors = new Color[]{ color2, color1, color2, color1};
					return pgBrush;
				}

				default:
					return null;
			}

			// Only the four linear styles reach here, with p1 and p2 set by the switch above.
			LinearGradientBrush lgBrush = new LinearGradientBrush( p1, p2, color1, color2 );
			return lgBrush;
		}

		#endregion
	}
	#endregion
}
