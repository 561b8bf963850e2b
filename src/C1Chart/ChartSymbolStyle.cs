namespace C1.Win.C1Chart
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1ChartBase;
	using C1.Util.Localization;
	using C1.Util.VisualEffects;

	/// <summary>
	/// The shape, size and colours of the symbol drawn at each point; a change is passed on to
	/// the owner so that the chart repaints.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ChartSymbolStyle : System.ICloneable
	{
		private SymbolShapeEnum shape = SymbolShapeEnum.Dot;
		private Color color = Color.Empty;
		private int size = 5;
		private Color outlineColor = Color.Empty;
		private int outlineWidth = 1;
		private bool isDefault = true;
		private iNotifyChanges owner;

		internal ChartSymbolStyle()
		{
		}

		internal ChartSymbolStyle(iNotifyChanges owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Gets or sets the symbol shape; None draws no symbol.
		/// </summary>
		[DefaultValue(SymbolShapeEnum.Dot)]
		[LocalizationText("Gets or sets the symbol shape.")]
		public SymbolShapeEnum Shape
		{
			get { return shape; }
			set
			{
				shape = value;
				Changed();
			}
		}

		/// <summary>
		/// Gets or sets the symbol fill colour.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		[LocalizationText("Gets or sets the symbol color.")]
		public Color Color
		{
			get { return color; }
			set
			{
				color = value;
				Changed();
			}
		}

		/// <summary>
		/// Gets or sets the symbol size in pixels.
		/// </summary>
		[DefaultValue(5)]
		[LocalizationText("Gets or sets the symbol size.")]
		public int Size
		{
			get { return size; }
			set
			{
				size = value;
				Changed();
			}
		}

		/// <summary>
		/// Gets or sets the outline colour; Empty draws no outline.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		[LocalizationText("Gets or sets the symbol outline color.")]
		public Color OutlineColor
		{
			get { return outlineColor; }
			set
			{
				outlineColor = value;
				Changed();
			}
		}

		/// <summary>
		/// Gets or sets the outline width in pixels.
		/// </summary>
		[DefaultValue(1)]
		[LocalizationText("Gets or sets the symbol outline width.")]
		public int OutlineWidth
		{
			get { return outlineWidth; }
			set
			{
				outlineWidth = value;
				Changed();
			}
		}

		/// <summary>
		/// True while no value has been set, so a series added to a chart still takes the
		/// default colour and shape of its position.
		/// </summary>
		internal bool IsDefault
		{
			get { return isDefault; }
		}

		/// <summary>
		/// Sets the object told about changes; null detaches the style.
		/// </summary>
		internal void SetNotifier(iNotifyChanges owner)
		{
			this.owner = owner;
		}

		private void Changed()
		{
			isDefault = false;
			if (owner != null)
			{
				owner.NotifyChanges();
			}
		}

		/// <summary>
		/// A copy of the values, with no owner.
		/// </summary>
		object ICloneable.Clone()
		{
			ChartSymbolStyle copy = (ChartSymbolStyle)MemberwiseClone();
			copy.owner = null;
			return copy;
		}
	}
}
