namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Styles;
	using C1.Util.Localization;
	using C1.Win.C1Chart;

	/// <summary>
	/// baseChartAnnotation
	/// </summary>
	internal class baseChartAnnotation
	{
		internal AnnotationFormatEnum AnnoFormat
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal string AnnoFormatString
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int AnnotationRotation
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal string DefaultAnnoFormatString
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal RectangleF getAnnoExtents(baseChartAnnotation.baseAnnoTextRectData p0)
		{
			throw new NotImplementedException();
		}

		internal string getAnnoFormatString(double p0)
		{
			throw new NotImplementedException();
		}

		internal string getAnnoFormatString(double p0, double p1)
		{
			throw new NotImplementedException();
		}
		/// <summary>
		/// baseAnnoTextRectData
		/// </summary>
		internal class baseAnnoTextRectData : System.IDisposable
		{
			internal baseAnnoTextRectData(bool p0, PointF p1, RectangleF p2)
			{
			}

			public void Dispose()
			{
				throw new NotImplementedException();
			}

			internal bool half;

			internal System.Drawing.Drawing2D.Matrix m;

			internal RectangleF rf;
		}
	}
}
