namespace C1.Win.C1ChartBase
{
	using System.Drawing;

	/// <summary>
	/// A part of the chart that draws itself into a rectangle; owner of the chart rectangles
	/// (titles, legend) laid out in it.
	/// </summary>
	public interface iChartRect
	{
		/// <summary>
		/// Draws the part into the rectangle.
		/// </summary>
		void Draw(Graphics g, Rectangle rect);
	}
}
