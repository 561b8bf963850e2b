namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;

	/// <summary>
	/// The functions of a chart group's data (ChartData.FunctionsList).
	/// </summary>
	internal class FunctionsCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Draws the functions behind (false) or over (true) the data. No function kind exists,
		/// so there is nothing to draw.
		/// </summary>
		internal void Draw(Graphics g, bool foreground)
		{
		}

		internal FunctionBase this[int index]
		{
			get { return (FunctionBase)List[index]; }
		}
	}
}
