namespace C1.Win.C1Chart
{
	using System.Drawing.Drawing2D;

	/// <summary>
	/// Dash pattern of a line. Each pattern has the value of the DashStyle member of the same
	/// name, so it casts to DashStyle; None lies outside them.
	/// </summary>
	public enum LinePatternEnum
	{
		/// <summary>No line.</summary>
		None = -1,
		Solid = (int)DashStyle.Solid,
		Dash = (int)DashStyle.Dash,
		Dot = (int)DashStyle.Dot,
		DashDot = (int)DashStyle.DashDot,
		DashDotDot = (int)DashStyle.DashDotDot
	}
}
