namespace C1.Win.C1ChartBase
{
	using System;
	using System.Drawing;

	/// <summary>
	/// The chart area: the part that takes the whole rectangle left over once the titles and the
	/// legend are placed.
	/// </summary>
	public class baseChartArea : C1.Win.C1ChartBase.baseChartRect
	{
		/// <summary>
		/// Initializes a visible area with its style and chart; its hit test region code is 5.
		/// </summary>
		internal baseChartArea(baseChartStyle style, iChartRect owner) : base(style, owner)
		{
			m_visible = true;
			m_gPointZ = 5;
		}

		/// <summary>
		/// Takes the whole rectangle left over.
		/// </summary>
		public override void AutoPosition(Graphics g, Rectangle r)
		{
			m_location = r.Location;
			m_size = r.Size;
		}
	}
}
