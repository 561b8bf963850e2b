namespace C1.Win.C1Chart
{
	/// <summary>
	/// Chart type of a chart group.
	/// </summary>
	public enum Chart2DTypeEnum
	{
		/// <summary>Lines and symbols at X/Y points; the default.</summary>
		XYPlot = 0,
		/// <summary>Lines in horizontal and vertical steps.</summary>
		Step = 1,
		/// <summary>Filled area under the lines.</summary>
		Area = 2,
		Bar = 3,
		/// <summary>One pie per group, a slice per series.</summary>
		Pie = 4,
		/// <summary>A bar from low (Y1) to high (Y) per point.</summary>
		HiLo = 5,
		/// <summary>HiLo bars with ticks for open (Y2) and close (Y3).</summary>
		HiLoOpenClose = 6,
		/// <summary>HiLo bars with open/close bodies.</summary>
		Candle = 7,
		/// <summary>Points placed by angle (X) and radius (Y).</summary>
		Polar = 8,
		/// <summary>A web of one spoke per point.</summary>
		Radar = 9,
		/// <summary>Circles sized by Y1.</summary>
		Bubble = 10,
		/// <summary>A horizontal bar per task from Y1 to Y2.</summary>
		Gantt = 11,
		/// <summary>Bars counting the values per interval.</summary>
		Histogram = 12
	}
}
