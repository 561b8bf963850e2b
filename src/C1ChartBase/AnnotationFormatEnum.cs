namespace C1.Win.C1ChartBase
{
	/// <summary>
	/// Format of the axis annotation; same members and values as C1.Win.C1Chart.FormatEnum.
	/// </summary>
	internal enum AnnotationFormatEnum
	{
		/// <summary>General number format ("G").</summary>
		NumericGeneral = 0,
		/// <summary>Number formatted with AnnoFormatString.</summary>
		NumericManual = 1,
		/// <summary>Currency ("C").</summary>
		NumericCurrency = 2,
		/// <summary>Scientific notation ("E").</summary>
		NumericExponential = 3,
		/// <summary>Percentage ("P").</summary>
		NumericPercentage = 4,
		/// <summary>Round-trip format ("R").</summary>
		NumericRoundtrip = 5,
		/// <summary>Hexadecimal ("X"), for whole numbers.</summary>
		NumericHexadecimal = 6,
		/// <summary>Date formatted with AnnoFormatString; an empty string picks a format from the axis range.</summary>
		DateManual = 7
	}
}
