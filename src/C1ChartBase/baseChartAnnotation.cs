namespace C1.Win.C1ChartBase
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Globalization;

	/// <summary>
	/// Annotation settings of an axis (number or date format, format string, label rotation) and
	/// the text of each label made from them.
	/// </summary>
	internal class baseChartAnnotation
	{
		private AnnotationFormatEnum m_format = AnnotationFormatEnum.NumericGeneral;
		private string m_formatString = "";
		private string m_defaultFormatString = "";
		private int m_rotation;

		/// <summary>
		/// Gets or sets how values are turned into label text.
		/// </summary>
		internal AnnotationFormatEnum AnnoFormat
		{
			get { return m_format; }
			set { m_format = value; }
		}

		/// <summary>
		/// Gets or sets the .NET format string used by the manual formats.
		/// </summary>
		internal string AnnoFormatString
		{
			get { return m_formatString; }
			set { m_formatString = value == null ? "" : value; }
		}

		/// <summary>
		/// Gets or sets the label rotation in degrees.
		/// </summary>
		internal int AnnotationRotation
		{
			get { return m_rotation; }
			set { m_rotation = value; }
		}

		/// <summary>
		/// Gets or sets the date format the axis picked from its range; it is used when a date
		/// format has no format string of its own.
		/// </summary>
		internal string DefaultAnnoFormatString
		{
			get { return m_defaultFormatString; }
			set { m_defaultFormatString = value == null ? "" : value; }
		}

		/// <summary>
		/// Gets the bounds of a label rectangle after its transformation (rotation).
		/// </summary>
		internal RectangleF getAnnoExtents(baseChartAnnotation.baseAnnoTextRectData data)
		{
			RectangleF rf = data.unrotatedRect;
			PointF[] corners = new PointF[]
			{
				new PointF(rf.Left, rf.Top), new PointF(rf.Right, rf.Top),
				new PointF(rf.Right, rf.Bottom), new PointF(rf.Left, rf.Bottom)
			};
			data.transform.TransformPoints(corners);

			float left = corners[0].X, right = corners[0].X, top = corners[0].Y, bottom = corners[0].Y;
			for (int i = 1; i < corners.Length; i++)
			{
				left = Math.Min(left, corners[i].X);
				right = Math.Max(right, corners[i].X);
				top = Math.Min(top, corners[i].Y);
				bottom = Math.Max(bottom, corners[i].Y);
			}
			return RectangleF.FromLTRB(left, top, right, bottom);
		}

		/// <summary>
		/// Gets the label text of a value on a linear axis.
		/// </summary>
		internal string getAnnoFormatString(double value)
		{
			return getAnnoFormatString(value, -1);
		}

		/// <summary>
		/// Gets the label text of a value. On a logarithmic axis (a positive base) with the
		/// exponential format, a whole power of the base is written "base**power"; the axis draws
		/// the part after "**" raised.
		/// </summary>
		internal string getAnnoFormatString(double value, double logBase)
		{
			switch (m_format)
			{
				case AnnotationFormatEnum.NumericManual:
					return value.ToString(m_formatString, CultureInfo.CurrentCulture);
				case AnnotationFormatEnum.NumericCurrency:
					return value.ToString("C", CultureInfo.CurrentCulture);
				case AnnotationFormatEnum.NumericExponential:
					if (logBase > 0 && value > 0)
					{
						double power = Math.Round(Math.Log(value, logBase));
						if (Math.Abs(Math.Pow(logBase, power) - value) <= value * 1e-9)
							return logBase.ToString(CultureInfo.CurrentCulture) + "**" + power.ToString(CultureInfo.CurrentCulture);
					}
					return value.ToString("E", CultureInfo.CurrentCulture);
				case AnnotationFormatEnum.NumericPercentage:
					return value.ToString("P", CultureInfo.CurrentCulture);
				case AnnotationFormatEnum.NumericRoundtrip:
					return value.ToString("R", CultureInfo.CurrentCulture);
				case AnnotationFormatEnum.NumericHexadecimal:
					return ((long)value).ToString("X", CultureInfo.CurrentCulture);
				case AnnotationFormatEnum.DateManual:
					// an OLE automation date, in the format string or else the one the axis picked
					string format = m_formatString.Length > 0 ? m_formatString : m_defaultFormatString;
					if (value >= -657435 && value <= 2958465)
						return DateTime.FromOADate(value).ToString(format, CultureInfo.CurrentCulture);
					return value.ToString(CultureInfo.CurrentCulture);
				default:
					return value.ToString(CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// Text rectangle of one axis label and the transformation (rotation) it is drawn with.
		/// </summary>
		internal class baseAnnoTextRectData : System.IDisposable
		{
			/// <summary>
			/// Initializes the data with an identity transformation; the caller adds the rotation
			/// about the anchor it computed.
			/// </summary>
			/// <param name="leftAligned">Whether the text starts at the anchor.</param>
			/// <param name="anchor">The point the label is rotated about.</param>
			/// <param name="textRect">The unrotated text rectangle.</param>
			internal baseAnnoTextRectData(bool leftAligned, PointF anchor, RectangleF textRect)
			{
				unrotatedRect = textRect;
				transform = new Matrix();
			}

			/// <summary>
			/// Releases the transformation.
			/// </summary>
			public void Dispose()
			{
				if (transform != null)
				{
					transform.Dispose();
					transform = null;
				}
			}

			/// <summary>
			/// Whether a label turned by 90 degrees is centred on its tick.
			/// </summary>
			internal bool half;

			/// <summary>
			/// The transformation the label is drawn with.
			/// </summary>
			internal Matrix transform;

			/// <summary>
			/// The unrotated text rectangle.
			/// </summary>
			internal RectangleF unrotatedRect;
		}
	}
}
