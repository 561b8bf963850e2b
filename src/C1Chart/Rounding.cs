/*
 * Exposes the corner radii of a chart style's border as properties that can be edited in a
 * designer. It holds only a reference to a baseChartStyle, and each getter and setter reads or
 * writes a radius field on that style's Border directly, so edits take effect on the style at
 * once. ToString lists the corners clockwise from the top left.
 */
using System.ComponentModel;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	[TypeConverter(typeof(c1ChartTypeConverter))]
	public class Rounding
	{
		/// <summary>
		/// Internal, so only code in this assembly creates it; the style passed in must not be
		/// null, because every property dereferences it unchecked.
		/// </summary>
		internal Rounding(baseChartStyle o)
		{
			m_chartstyle = o;
		}

		private baseChartStyle m_chartstyle;

		/// <summary>
		/// RefreshProperties.All makes the property grid re-read every property after an edit, so
		/// the corner values it shows stay current.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the radius of rounding for all corners of rectangle.")]
		[RefreshProperties(RefreshProperties.All)]
		public int All
		{
			get { return m_chartstyle.Border.RadAll; }
			set { m_chartstyle.Border.RadAll = value; }
		}

		[C1.Util.Localization.LocalizationText("Gets or sets the radius of rounding for left top corner of rectangle.")]
		[RefreshProperties(RefreshProperties.All)]
		public int LeftTop
		{
			get { return m_chartstyle.Border.RadLeftTop; }
			set { m_chartstyle.Border.RadLeftTop = value; }
		}

		[C1.Util.Localization.LocalizationText("Gets or sets the radius of rounding for left bottom corner of rectangle.")]
		[RefreshProperties(RefreshProperties.All)]
		public int LeftBottom
		{
			get { return m_chartstyle.Border.RadLeftBottom; }
			set { m_chartstyle.Border.RadLeftBottom = value; }
		}

		[C1.Util.Localization.LocalizationText("Gets or sets the radius of rounding for right top corner of rectangle.")]
		[RefreshProperties(RefreshProperties.All)]
		public int RightTop
		{
			get { return m_chartstyle.Border.RadRightTop; }
			set { m_chartstyle.Border.RadRightTop = value; }
		}

		[C1.Util.Localization.LocalizationText("Gets or sets the radius of rounding for right bottom corner of rectangle.")]
		[RefreshProperties(RefreshProperties.All)]
		public int RightBottom
		{
			get { return m_chartstyle.Border.RadRightBottom; }
			set { m_chartstyle.Border.RadRightBottom = value; }
		}

		/// <summary>
		/// Get the string representation of the rounding is the
		/// order: LeftTop, RightTop, RightBottom, LeftBottom
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Corners are listed clockwise, not in declaration order: LeftTop 5, RightTop 0,
			// RightBottom 5, LeftBottom 0 gives "5,0,5,0".
			return string.Format("{0},{1},{2},{3}",
				LeftTop, RightTop, RightBottom, LeftBottom);
		}
	}
}
