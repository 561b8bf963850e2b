using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using C1.Win.C1ChartBase;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Represents a ValueLabel line marker on a C1Chart axis.
	/// </summary>
	public class ValueLabel : ICloneable
	{
		private string m_text = String.Empty;
		private System.Drawing.Color m_color = System.Drawing.Color.Empty;
		/// <summary>
		/// Defines the numeric value used to position this axis label.
		/// </summary>
		internal double m_value = 0;

		/// <summary>
		/// The rectangle containing the ValueLabel text.
		/// </summary>
		internal System.Drawing.Rectangle m_rect = System.Drawing.Rectangle.Empty;
		/// <summary>
		/// The rectangle containing the ValueLabel marker.
		/// </summary>
		internal System.Drawing.Rectangle m_rectMarker = System.Drawing.Rectangle.Empty;

		private ValueLabelAppearanceEnum m_appearance;
		private int m_markerSize = 8;
		private System.Drawing.Color m_color2 = System.Drawing.Color.Empty;

		private bool m_moveable = false;
		private bool m_gridLine = false;

		/// <summary>
		/// The owner notified when this ValueLabel changes.
		/// </summary>
		internal iNotifyChanges notifyClass;

		/// <summary>
		/// Fires when value label marker is drawn.
		/// </summary>
		[LocalizationText( "Fires when value label marker is drawn." )]
		public event System.Windows.Forms.PaintEventHandler DrawMarker;

		/// <summary>
		/// Raises the DrawMarker event.
		/// </summary>
		internal void OnDrawMarker( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			if( DrawMarker != null )
				DrawMarker( sender, e );
		}

		/// <summary>
		/// Fires when position of ValueLabel was changed.
		/// </summary>
		[LocalizationText( "Fires when position of ValueLabel was changed." )]
		public event System.EventHandler ValueChanged;

		/// <summary>
		/// Raises the OnValueChanged event.
		/// </summary>
		private void OnValueChanged()
		{
			if( ValueChanged != null )
			{
				C1Chart c = null;
				try 
				{
					ChartAxis ax = notifyClass as ChartAxis;
					if ( ax != null )
						c = ax.GetChart();

					if( c != null )
						c.BeginUpdate();

					ValueChanged( this, System.EventArgs.Empty );
				}
				finally
				{
					if (c != null)
						c.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Get or sets the appearance of ValueLabel.
		/// </summary>
		[DefaultValue( 0 ), XmlAttribute]
		[LocalizationText( "Gets or sets the appearance of ValueLabel." )]
		public ValueLabelAppearanceEnum Appearance
		{
			get
			{
				return m_appearance;
			}
			set
			{
				m_appearance = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Get or sets the marker size of ValueLabel.
		/// </summary>
		[DefaultValue( 8 ), XmlAttribute]
		[LocalizationText( "Gets or sets the marker size of ValueLabel." )]
		public int MarkerSize
		{
			get
			{
				return m_markerSize;
			}
			set
			{
				m_markerSize = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Get or sets a value indicating whether a ValueLabel can be dragged by user.
		/// </summary>
		[DefaultValue( false ), XmlAttribute]
		[LocalizationText( "Gets or sets a value indicating whether a ValueLabel can be dragged by user." )]
		public bool Moveable
		{
			get
			{
				return m_moveable;
			}
			// Each moveable label adds one to the axis mouse state and clearing it subtracts one,
			// so the count must only change on a real toggle.
			set
			{
				if( m_moveable != value )
				{
					m_moveable = value;
					ChartAxis ax = notifyClass as ChartAxis;
					if( ax != null )
					{
						if( m_moveable )
							ax.SetMouseState( ax.GetMouseState() + 1 );
						else
							ax.SetMouseState( ax.GetMouseState() - 1 );
					}
				}
			}
		}

		/// <summary>
		/// Get or sets a value indicating whether a grid line is drawn at the ValueLabel.
		/// </summary>
		[DefaultValue( false ), XmlAttribute]
		[LocalizationText( "Gets or sets a value indicating whether a grid line is drawn at the ValueLabel." )]
		public bool GridLine
		{
			get
			{
				return m_gridLine;
			}
			set
			{
				if( m_gridLine != value )
				{
					m_gridLine = value;
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Get or sets the rectangle occupied by the text of ValueLabel.
		/// </summary>
		[Browsable( false )]
		[LocalizationText( "Get or sets the rectangle occupied by the text of ValueLabel." )]
		public System.Drawing.Rectangle Rectangle
		{
			get
			{
				return m_rect;
			}
		}

		/// <summary>
		/// Get or sets the marker rectangle of ValueLabel.
		/// </summary>
		[Browsable( false )]
		[LocalizationText( "Get or sets the marker rectangle of ValueLabel." )]
		public System.Drawing.Rectangle MarkerRectangle
		{
			get
			{
				// The marker rectangle reads as empty for Default appearance even if m_rectMarker
				// still holds an old value.
				if( Appearance == ValueLabelAppearanceEnum.None )
					return System.Drawing.Rectangle.Empty;
				return m_rectMarker;
			}
		}

		/// <summary>
		/// Get or sets the background color of ValueLabel.
		/// </summary>
		[XmlAttribute]
		[LocalizationText( "Get or sets the background color of ValueLabel." )]
		public System.Drawing.Color BackColor
		{
			get
			{
				return m_color2;
			}
			set
			{
				m_color2 = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Tests a value indicating whether the BackColor should be serialized.
		/// </summary>
		/// <returns>true if the default color or the current color are not empty.</returns>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeBackColor()
		{
			return !m_color2.IsEmpty;
		}

		/// <summary>
		/// Creates a copy of this ValueLabel.
		/// </summary>
		/// <returns>Object</returns>
		object System.ICloneable.Clone()
		{
			ValueLabel newValueLabel = new ValueLabel();

			newValueLabel.m_color = this.m_color;
			newValueLabel.m_text = this.m_text;
			newValueLabel.m_value = this.m_value;

			newValueLabel.m_appearance = this.m_appearance;
			newValueLabel.m_color2 = this.m_color2;
			newValueLabel.m_gridLine = this.m_gridLine;
			newValueLabel.m_markerSize = this.m_markerSize;
			newValueLabel.m_moveable = this.m_moveable;

			return newValueLabel;
		}

		/// <summary>
		/// Get or sets the color of ValueLabel.
		/// </summary>
		[XmlAttribute]
		[RefreshProperties( RefreshProperties.Repaint )]
		[LocalizationText( "Get or sets the color of ValueLabel." )]
		public System.Drawing.Color Color
		{
			get
			{
				return m_color;
			}
			set
			{
				m_color = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Tests a value indicating whether the Color should be serialized.
		/// </summary>
		/// <returns>true if the default color or the current color are not empty.</returns>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeColor()
		{
			return !m_color.IsEmpty;
		}

		/// <summary>
		/// Creates a new instance of a ValueLabel class.
		/// </summary>
		public ValueLabel()
		{

		}

		/// <summary>
		/// Creates a new instance of a ValueLabel class.
		/// </summary>
		/// <param name="owner">The owner notified of changes.</param>
		internal ValueLabel( iNotifyChanges owner )
		{
			this.notifyClass = owner;
		}

		/// <summary>
		/// Flags charts as dirty.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void NotifyChanges()
		{
			if( notifyClass != null )
				notifyClass.NotifyChanges();
		}

		internal void setNotify( iNotifyChanges newNotify )
		{
			this.notifyClass = newNotify;
		}

		/// <summary>
		/// Get the double value of ValueLabel.
		/// </summary>
		internal double doubleVal
		{
			get
			{
				return m_value;
			}
		}

		/// <summary>
		/// Test if the value of ValueLabel is equal to the given value.
		/// </summary>
		/// <param name='a'>Value to compare.</param>
		/// <returns>True if the value of ValueLabel and 'a' has the same value.</returns>
		internal bool value_equal( double a )
		{
			if( double.IsInfinity( a ) || double.IsNaN( a ) )
				return false;
			return ( m_value.Equals( a ) );
		}

		/// <summary>
		/// Get or sets the text of this ValueLabel
		/// </summary>
		[XmlAttribute]
		[RefreshProperties( RefreshProperties.Repaint )]
		[LocalizationText( "Get or sets the text of this ValueLabel" )]
		[LocalizedCategory( "Label Text" )]
		[DefaultValue( "" )]
		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Get or sets the VALUE of this ValueLabel
		/// </summary>
		/// <remarks>This is a hidden property to enable proper behaviors within the Property Grid.  Use the
		/// NumericValue property instead to set the value of this ValueLabel</remarks>
		[XmlAttribute]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DefaultValue( 0.0 )]
		public double Value
		{
			get
			{
				return m_value;
			}
			// Only a real change raises ValueChanged; NumericValue and DateTimeValue set the field
			// without raising it.
			set
			{
				if( m_value != value )
				{
					m_value = value;
					OnValueChanged();
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Get or sets the VALUE of this ValueLabel by specifying a numeric value
		/// </summary>
		/// <remarks>This is a settable alias to the hidden Value property</remarks>
		[XmlAttribute]
		[LocalizedCategory( "Value Options" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[RefreshProperties( RefreshProperties.Repaint )]
		[LocalizationText( "Get or sets the VALUE of this ValueLabel by specifying a numeric value" )]
		public double NumericValue
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
				NotifyChanges();
			}
		}

		private static DateTime MaxDate = new DateTime( 9998, 12, 31 );
		/// <summary>
		/// Get or sets the VALUE of this ValueLabel by specifying a DateTime
		/// </summary>
		/// <remarks>This is a settable alias to the hidden Value property</remarks>
		[LocalizationText( "Get or sets the VALUE of this ValueLabel by specifying a DateTime" )]
		[LocalizedCategory( "Value Options" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public System.DateTime DateTimeValue
		{
			get
			{
				C1ChartDataConverter c1CDC = new C1ChartDataConverter( m_value );

				// in the case where our double value is above the legal range for DateTime,
				// just return MaxDate
				if( c1CDC.DateVal >= MaxDate ) 
				{
					return MaxDate;
				}

				return c1CDC.DateVal;
			}
			set
			{
				C1ChartDataConverter c1CDC = new C1ChartDataConverter( value );
				m_value = c1CDC.DoubleVal;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Override ToString.
		/// </summary>
		/// <returns>The VALUE and TEXT of the ValueLabel.</returns>
		public override String ToString()
		{
			string s = m_value.ToString();
			if( m_text != null && m_text.Length > 0 )
				s += "," + m_text;
			return s;
		}
	}

	/// <summary>
	/// Represents a collection of ValueLabels for a C1Chart axis.
	/// </summary>
	[Editor( typeof( ValueLabelsCollection.Editor ), typeof( UITypeEditor ) )]
	public class ValueLabelsCollection : CollectionBase
	{
		private iNotifyChanges myNotifyChanges;
		private string[] vectorText;

		/// <summary>
		/// Creates a new instance of a ValueLabelsCollection class.
		/// </summary>
		public ValueLabelsCollection()
		{
		}

		/// <summary>
		/// Creates a new instance of a ValueLabelsCollection class.
		/// </summary>
		/// <param name="owner">The owner notified of changes.</param>
		public ValueLabelsCollection( iNotifyChanges owner )
		{
			myNotifyChanges = owner;
		}

		/// <summary>
		/// Flag charts as dirty.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void NotifyChanges()
		{
			if( myNotifyChanges != null )
				myNotifyChanges.NotifyChanges();
		}

		/// <summary>
		/// Complete the data-entry action by copying the values into a new ValueLabelCollection.
		/// </summary>
		/// <param name="rhs">Source ValueLabelsCollection.</param>
		internal void copyItems( ValueLabelsCollection rhs )
		{
			if( rhs != null )
			{
				foreach( ValueLabel obj in rhs )
				{
					ValueLabel p = (ValueLabel)((ICloneable)obj).Clone();
					this.Add( p );
				}
			}
		}

		/// <summary>
		/// Returns label values sorted ascending with out-of-range, empty-text and repeated values
		/// dropped, and keeps the matching texts for Chart_Axis_GetVectorText; returns null if
		/// nothing is left.
		/// </summary>
		internal double[] Chart_Axis_ApplyValueLabelsFilter( double vectorMin, double vectorMax )
		{
			int labelVectorLength = Count;

			double[] labelValueVector = (double[])Array.CreateInstance( typeof( double ), labelVectorLength );
			string[] labelTextVector = (string[])Array.CreateInstance( typeof( string ), labelVectorLength );
			int n = 0;

			// copy the axis label and label value vectors
			ValueLabel valueLabel;
			for( n = 0; n < labelVectorLength; n++ )
			{
				valueLabel = this[n];
				labelValueVector[n] = valueLabel.doubleVal;
				labelTextVector[n] = valueLabel.Text;
			}

			// sort the two arrays in order of vector value from smallest to largest
			Array.Sort( labelValueVector, labelTextVector );

			// count the number of out of range, empty and duplicated values
			int n3 = 0;
			if( labelValueVector.Length > 0 )
			{
				if( labelValueVector[0] < vectorMin || labelValueVector[0] > vectorMax || labelTextVector[0].Length == 0 )
					n3++;
			}

			int lastText = -1;
			for( n = 1; n < labelVectorLength; n++ )
			{
				if( labelTextVector[n - 1].Length > 0 )
					lastText = n - 1;
				if( ( lastText >= 0 && labelValueVector[n] == labelValueVector[lastText] )
					|| ( labelValueVector[n] < vectorMin || labelValueVector[n] > vectorMax || labelTextVector[n].Length == 0 ) )
				{
					n3++;
				}
			}

			// create the filtered vector if necessary
			if( n3 > 0 )
			{
				// n3 now holds the number of entries kept.
				n3 = labelVectorLength - n3;
				double[] newLabelValueVector = (double[])Array.CreateInstance( typeof( double ), n3 );
				string[] newLabelTextVector = (string[])Array.CreateInstance( typeof( string ), n3 );

				// find the first non empty and non duplicated value at min
				int n4 = 0;
				for( n4 = 0; n4 < labelVectorLength; n4++ )
				{
					if( labelValueVector[n4] >= vectorMin && labelTextVector[n4].Length > 0 )
						break;
				}

				// Nothing at or above vectorMin has text, or the first such value is already above
				// vectorMax, so no label is shown.
				if( n4 >= labelVectorLength || labelValueVector[n4] > vectorMax )
				{
					vectorText = null;
					return null;
				}

				newLabelValueVector[0] = labelValueVector[n4];
				newLabelTextVector[0] = labelTextVector[n4];

				n3 = 0;
				for( n = n4 + 1; n < labelVectorLength; n++ )
				{
					// Later entries at the same value are skipped, so the first one with text
					// wins.
					if( labelValueVector[n] <= vectorMax
						&& labelValueVector[n] != newLabelValueVector[n3]
						&& labelTextVector[n].Length > 0 )
					{
						n3++;
						newLabelValueVector[n3] = labelValueVector[n];
						newLabelTextVector[n3] = labelTextVector[n];
					}
				}

				labelValueVector = newLabelValueVector;
				labelTextVector = newLabelTextVector;
			}

			vectorText = labelTextVector;
			return labelValueVector;
		}

		internal string[] Chart_Axis_GetVectorText()
		{
			return vectorText;
		}

		internal string Chart_Axis_GetVectorTextAt( int n )
		{
			// Out-of-range indexes give an empty string instead of throwing; negative n is not
			// checked.
			if( vectorText == null || n >= vectorText.Length )
				return "";
			return vectorText[n];
		}

		/// <summary>
		/// Gets the number of ValueLabels in the collection
		/// </summary>
		[LocalizationText( "Gets the number of ValueLabels in the collection" )]
		public new int Count
		{
			get
			{
				return List.Count;
			}
		}

		/// <summary>
		/// Adds a new ValueLabel into the ValueLabelsCollection.
		/// </summary>
		/// <returns>The new instance of ValueLabel added to the ValueLabelsCollection.</returns>
		public ValueLabel AddNewLabel()
		{
			ValueLabel o = new ValueLabel( myNotifyChanges );
			List.Add( o );
			return o;
		}

		/// <summary>
		/// Gets the specified value label by index
		/// </summary>
		[LocalizationText( "Gets the specified value label by index" )]
		public ValueLabel this[int index]
		{
			get
			{
				return ( (ValueLabel)( List[index] ) );
			}
		}

		/// <summary>
		/// Gets the specified value label with the matching numeric value
		/// </summary>
		[LocalizationText( "Gets the specified value label with the matching numeric value" )]
		public ValueLabel this[double dval]
		{
			get
			{
				return FindLabel( dval, true );
			}
		}

		/// <summary>
		/// With scan true the first match is returned; otherwise only labels with text count and
		/// the last match wins.
		/// </summary>
		internal ValueLabel FindLabel( double dval, bool scan )
		{
			if( double.IsInfinity( dval ) || double.IsNaN( dval ) )
				return null;

			int n = List.Count;
			ValueLabel c2 = null;
			for( int index = 0; index < n; index++ )
			{
				ValueLabel c1 = (ValueLabel)( List[index] );
				double d = c1.doubleVal;
				if( scan == true || c1.Text.Length != 0 )
				{
					if( !double.IsInfinity( d ) && !double.IsNaN( d ) )
					{
						if( d.Equals( dval ) )
						{
							if( scan )
								return c1;
							c2 = c1;
						}
					}
				}
			}
			return c2;
		}

		/// <summary>
		/// Gets the specified value label with the matching DateTime value
		/// </summary>
		[LocalizationText( "Gets the specified value label with the matching DateTime value" )]
		public ValueLabel this[DateTime dval]
		{
			get
			{
				C1ChartDataConverter c1CDC = new C1ChartDataConverter( dval ); 
				return this[c1CDC.DoubleVal];
			}
		}

		/// <summary>
		/// Gets the specified value label with the matching text
		/// </summary>
		[LocalizationText( "Gets the specified value label with the matching text" )]
		public ValueLabel this[string text]
		{
			get
			{
				int n = List.Count;
				for( int index = 0; index < n; index++ )
				{
					ValueLabel c1 = (ValueLabel)( List[index] );
					if( c1.Text.Equals( text ) )
					{
						return c1;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Add the specified ValueLabel to the ValueLabelCollection.
		/// </summary>
		/// <param name="label">The ValueLabel to add.</param>
		/// <returns>The index of the added ValueLabel.</returns>
		public int Add( ValueLabel label )
		{
			return List.Add( label );
		}

		/// <summary>
		/// Add the specified value label to the ValueLabelCollection.
		/// </summary>
		/// <param name="val">The value of the new label.</param>
		/// <param name="text">The text of the new label.</param>
		/// <returns>The index of the added ValueLabel.</returns>
		public int Add( object val, string text )
		{
			ValueLabel o = new ValueLabel( myNotifyChanges );
			if( val is double )
				o.Value = (double)val;
			else
			{
				C1ChartDataConverter c1CDC = new C1ChartDataConverter( val );
				o.Value = c1CDC.DoubleVal;
			}
			o.Text = text;
			return List.Add( o );
		}

		/// <summary>
		/// Makes label n hold value n and the given text, adding a new label when n is past the
		/// end.
		/// </summary>
		internal int set_3DVectorText( int n, string text )
		{
			ValueLabel val;
			if( n < Count )
				val = this[n];
			else
			{
				val = new ValueLabel( myNotifyChanges );
				// Adding through InnerList skips OnInsert and OnInsertComplete, so no ownership
				// check, mouse-state count or change notice happens here.
				this.InnerList.Add( val );
			}

			if( val.Value != n )
			{
				val.Value = n;
			}

			if( val.Text != text )
			{
				val.Text = text;
			}
			return n;
		}

		/// <summary>
		/// Clearing InnerList skips the remove hooks, so labels keep their owner and the axis mouse
		/// state is not reduced.
		/// </summary>
		internal void ClearInnerList()
		{
			InnerList.Clear();
		}

#region Collection Overloads
		/// <summary>
		/// Call ValueLabelsCollection.NotifyChanges() when the collection is modified.
		/// </summary>
		/// <param name="index">Where to insert the new item.</param>
		/// <param name="value">The item to insert.</param>
		protected override void OnInsert( int index, object value )
		{
			// Items that are not ValueLabel skip base.OnInsert.
			if( value is ValueLabel )
			{
				ValueLabel c1 = (ValueLabel)value;
				// A label can belong to only one owner; a label owned by another axis is rejected.
				if( c1.notifyClass == null )
				{
					c1.notifyClass = myNotifyChanges;
				}
				else if( c1.notifyClass != myNotifyChanges )
				{
					throw new ArgumentException( ControlLocalizer.GetString( "The value label can not be inserted because it belongs to another axis." ) );
				}
				base.OnInsert( index, value );
			}
		}

		/// <summary>
		/// Call ValueLabelsCollection.NotifyChanges() when the collection is modified.
		/// </summary>
		/// <param name="index">The index you inserted at.</param>
		/// <param name="value">The inserted item.</param>
		protected override void OnInsertComplete( int index, object value )
		{
			base.OnInsertComplete( index, value );
			ValueLabel c1 = value as ValueLabel;

			// Keeps the axis mouse state equal to the number of moveable labels it holds.
			if ( c1 != null && c1.Moveable == true )
			{
				ChartAxis ax = myNotifyChanges as ChartAxis;
				if ( ax != null )
					ax.SetMouseState( ax.GetMouseState() + 1 );
			}

			NotifyChanges();
		}

		/// <summary>
		/// Detaches the removed ValueLabel from the collection owner.
		/// </summary>
		/// <param name="index">The index of the removed item.</param>
		/// <param name="value">The removed item.</param>
		protected override void OnRemoveComplete( int index, object value )
		{
			base.OnRemoveComplete (index, value);

			ValueLabel vl = value as ValueLabel;
			if ( vl != null ) 
			{
				if ( vl.Moveable == true )
				{
					ChartAxis ax = myNotifyChanges as ChartAxis;
					if ( ax != null )
						ax.SetMouseState( ax.GetMouseState() - 1 );
				}
				// Detaching the owner lets the removed label be added to another axis.
				vl.notifyClass = null;
			}
			NotifyChanges();
		}

		/// <summary>
		/// Call ValueLabelsCollection.NotifyChanges() when the collection is modified.
		/// </summary>
		/// <param name="index">The index of the old item.</param>
		/// <param name="oldValue">The item being replaced by Value.</param>
		/// <param name="newValue">The new item being placed at index.</param>
		protected override void OnSet( int index, object oldValue, object newValue )
		{
			if( newValue is ValueLabel )
			{
				ValueLabel c1 = (ValueLabel)newValue;
				c1.notifyClass = myNotifyChanges;
			}
			if( oldValue is ValueLabel )
			{
				ValueLabel c1 = (ValueLabel)oldValue;
				c1.notifyClass = null;
			}
			base.OnSet( index, oldValue, newValue );
			NotifyChanges();
		}
		#endregion

		/// <summary>
		/// Provides a UI editor for a ValueLabelsCollection object.
		/// </summary>
		public class Editor : C1.Win.C1ChartBase.c1CollectionEditor
		{
			/// <summary>
			/// Sets up the editor item and layout.
			/// </summary>
			/// <param name="type">Type of collection object.</param>
			public Editor( Type type ) : base( type )
			{
			}
			/// <summary>
			/// Disposes of inst.
			/// </summary>
			/// <param name="inst">Object to dispose of.</param>
			protected override void DestroyInstance( object inst )
			{
				base.DestroyInstance( inst );

				// NotifyChanges is found by reflection on the instance's own type; if the type has
				// none, mi is null and Invoke throws.
				Type t = inst.GetType();
				System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance|
					System.Reflection.BindingFlags.Public|
					System.Reflection.BindingFlags.NonPublic;

				System.Reflection.MethodInfo mi = t.GetMethod( "NotifyChanges", flags );
				mi.Invoke( inst, null );
			}

			/// <summary>
			/// Provides an editor collection for ValueLabels.
			/// </summary>
			/// <param name="context">The type descriptor context.</param>
			/// <param name="provider">The service provider.</param>
			/// <param name="value">The value to edit.</param>
			/// <returns>The edited value.</returns>
			public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value )
			{
				if ( value is ValueLabelsCollection )
				{
					ValueLabelsCollection c = (ValueLabelsCollection)value;
					if ( c.myNotifyChanges is ChartAxis ) 
					{
						ChartAxis ax = (ChartAxis)c.myNotifyChanges;
						// For a Values-annotated axis whose first group is a Gantt chart taking
						// labels from the chart, the editor is not opened.
						if (ax.GetAnnotationMethod() == AnnotationMethodEnum.Values &&
							ax.GetChart().ChartGroups[0].ChartType == Chart2DTypeEnum.Gantt && 
							ax.GetChart().ChartGroups[0].Gantt.AxisLabelsSource == AxisLabelsSourceEnum.Chart)
						{
							return value;
						}
					
						SaveItems( value );

						baseChart c1 = ax.GetChart();

						// m_editorsActive counts open editors on a desktop chart; the decrement
						// does not run if base.EditValue throws.
						if( !c1.m_isWeb )
							c1.m_editorsActive++;

						object o = base.EditValue( context, provider, value );

						if( !c1.m_isWeb )
							c1.m_editorsActive--;

						return o;
					}
				}

				SaveItems( value );
				return base.EditValue( context, provider, value );
			}

			/// <summary>
			/// Overrides c1CollectionEditor.OnCancelButtonClick.
			/// </summary>
			/// <param name="sender">Object that called this method.</param>
			/// <param name="e">EventArgs.</param>
			protected override void OnCancelButtonClick( object sender, System.EventArgs e )
			{
				// Cancel restores the items saved by SaveItems before editing.
				RestoreItems( m_value );
			}
		}
	}
}
