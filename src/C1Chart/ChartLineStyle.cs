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
	/// The colour, pattern and thickness of a line; a change is passed on to the owner (a series,
	/// point style, trend line, normal curve or highlight) so that the chart repaints.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ChartLineStyle : System.ICloneable
	{
		private Color color = Color.Empty;
		private LinePatternEnum pattern = LinePatternEnum.Solid;
		private LinePatternEnum defaultPattern = LinePatternEnum.Solid;
		private int thickness = 1;
		private bool isDefault = true;
		private iNotifyChanges owner;

		internal ChartLineStyle()
		{
		}

		internal ChartLineStyle(iNotifyChanges owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Gets or sets the line colour.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		[LocalizationText("Gets or sets the line color.")]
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
		/// Gets or sets the line pattern; None draws no line.
		/// </summary>
		[LocalizationText("Gets or sets the line pattern.")]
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
		/// Gets or sets the line thickness in pixels.
		/// </summary>
		[DefaultValue(1)]
		[LocalizationText("Gets or sets the line thickness.")]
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
		/// The pattern that Pattern resets to and is not serialized at.
		/// </summary>
		internal LinePatternEnum DefaultPattern
		{
			get { return defaultPattern; }
			set { defaultPattern = value; }
		}

		/// <summary>
		/// True while no value has been set, so a series added to a chart still takes the
		/// default colour of its position.
		/// </summary>
		internal bool IsDefault
		{
			get { return isDefault; }
			set { isDefault = value; }
		}

		/// <summary>
		/// The pattern is saved only when it differs from DefaultPattern.
		/// </summary>
		private bool ShouldSerializePattern()
		{
			return pattern != defaultPattern;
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
		/// A pen for the line. When the pattern is None there is no line: the result is null, or a
		/// transparent pen when alwaysCreate is true (for callers that draw with it unchecked).
		/// </summary>
		internal Pen _createPen(bool alwaysCreate = false)
		{
			if (pattern == LinePatternEnum.None)
			{
				return alwaysCreate ? new Pen(Color.Transparent, thickness) : null;
			}
			Pen pen = new Pen(color, thickness);
			pen.DashStyle = (DashStyle)pattern;
			return pen;
		}

		/// <summary>
		/// A copy of the values, with no owner.
		/// </summary>
		object ICloneable.Clone()
		{
			ChartLineStyle copy = (ChartLineStyle)MemberwiseClone();
			copy.owner = null;
			return copy;
		}
	}
}
