namespace C1.Win.C1Chart
{
	/// <summary>
	/// Kind of a trend line. The regression kinds have the values of
	/// RegressionCalculator.RegressionKind.
	/// </summary>
	public enum TrendLineTypeEnum
	{
		/// <summary>Polynomial of NumTerms terms.</summary>
		Polynom = 0,
		/// <summary>y = a exp(b x).</summary>
		Exponent = 1,
		/// <summary>y = a ln(b x).</summary>
		Logarithmic = 2,
		/// <summary>y = a x^b.</summary>
		Power = 3,
		/// <summary>Fourier series of NumTerms terms.</summary>
		Fourier = 4,
		/// <summary>Average of the last Period points.</summary>
		MovingAverage = 5,
		/// <summary>Horizontal line at the mean of Y.</summary>
		Average = 6,
		/// <summary>Horizontal line at the smallest Y.</summary>
		Minimum = 7,
		/// <summary>Horizontal line at the largest Y.</summary>
		Maximum = 8
	}
}
