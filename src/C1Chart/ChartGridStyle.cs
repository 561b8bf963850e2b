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
	/// The major or minor grid lines of an axis: whether they show, their spacing, colour,
	/// pattern and thickness. A change is passed on to the axis so that the chart repaints.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ChartGridStyle
	{
		private static readonly Color DefaultColor = Color.LightGray;

		private bool visible;
		private bool autoSpace = true;
		private Color color = DefaultColor;
		private LinePatternEnum pattern = LinePatternEnum.Dash;
		private int thickness = 1;
		private iNotifyChanges owner;

		/// <summary>
		/// The spacing between grid lines in axis units; while AutoSpace is on the axis keeps it
		/// at its unit.
		/// </summary>
		internal double spacingValue;

		internal ChartGridStyle(iNotifyChanges owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Gets or sets whether the grid lines are drawn.
		/// </summary>
		[DefaultValue(false)]
		[LocalizationText("Gets or sets whether the grid lines are drawn.")]
		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				Changed();
			}
		}

		/// <summary>
		/// Gets or sets whether the grid lines follow the axis unit; setting Spacing turns it off.
		/// </summary>
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizationText("Gets or sets whether the grid spacing follows the axis unit.")]
		public bool AutoSpace
		{
			get { return autoSpace; }
			set
			{
				autoSpace = value;
				Changed();
			}
		}

		/// <summary>
		/// Gets or sets the spacing between grid lines in axis units.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[LocalizationText("Gets or sets the spacing between grid lines.")]
		public double Spacing
		{
			get { return spacingValue; }
			set
			{
				spacingValue = value;
				autoSpace = false;
				Changed();
			}
		}

		/// <summary>
		/// Gets or sets the grid line colour.
		/// </summary>
		[DefaultValue(typeof(Color), "LightGray")]
		[LocalizationText("Gets or sets the grid line color.")]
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
		/// Gets or sets the grid line pattern; None draws no grid lines.
		/// </summary>
		[DefaultValue(LinePatternEnum.Dash)]
		[LocalizationText("Gets or sets the grid line pattern.")]
		public LinePatternEnum Pattern
		{
			get { return pattern; }
			set
			{
				pattern = value;
				Changed();
			}
		}

		/// <summary>
		/// Gets or sets the grid line thickness in pixels.
		/// </summary>
		[DefaultValue(1)]
		[LocalizationText("Gets or sets the grid line thickness.")]
		public int Thickness
		{
			get { return thickness; }
			set
			{
				thickness = value;
				Changed();
			}
		}

		/// <summary>
		/// True when every setting still has its default value.
		/// </summary>
		internal bool IsDefault
		{
			get
			{
				return !visible && autoSpace && color == DefaultColor && pattern == LinePatternEnum.Dash && thickness == 1;
			}
		}

		/// <summary>
		/// The spacing is saved only when it was set, not followed from the axis.
		/// </summary>
		private bool ShouldSerializeSpacing()
		{
			return !autoSpace;
		}

		/// <summary>
		/// Sets the axis told about changes.
		/// </summary>
		internal void SetOwner(iNotifyChanges owner)
		{
			this.owner = owner;
		}

		private void Changed()
		{
			if (owner != null)
			{
				owner.NotifyChanges();
			}
		}

		/// <summary>
		/// A pen for the grid lines, or null when the pattern is None.
		/// </summary>
		internal Pen _createPen()
		{
			if (pattern == LinePatternEnum.None)
			{
				return null;
			}
			Pen pen = new Pen(color, thickness);
			pen.DashStyle = (DashStyle)pattern;
			return pen;
		}
	}
}
