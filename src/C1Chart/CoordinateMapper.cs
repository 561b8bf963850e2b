namespace C1.Win.C1Chart
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1ChartBase;
	using C1.Util.Localization;
	using C1.Util.VisualEffects;

	/// <summary>
	/// CoordinateMapper
	/// </summary>
	internal class CoordinateMapper
	{
		internal PointF[] _2DTransform(DataPoint[] p0)
		{
			throw new NotImplementedException();
		}

		internal void _clear()
		{
			throw new NotImplementedException();
		}

		internal void a()
		{
			throw new NotImplementedException();
		}

		internal PointF a(DataPoint p0)
		{
			throw new NotImplementedException();
		}

		internal PointF[] b(DataPoint[] p0)
		{
			throw new NotImplementedException();
		}

		internal void Dispose()
		{
			throw new NotImplementedException();
		}

		internal void FixModelCoordinates(DataPoint[] p0)
		{
			throw new NotImplementedException();
		}

		internal void Flush()
		{
			throw new NotImplementedException();
		}

		internal PointF GetPoint(DataPoint p0)
		{
			throw new NotImplementedException();
		}

		internal PointF[] GetPoints(DataPoint[] p0)
		{
			throw new NotImplementedException();
		}

		internal void Release()
		{
			throw new NotImplementedException();
		}

		internal DataPoint[] Transform(DataPoint[] p0)
		{
			throw new NotImplementedException();
		}

		internal PointF Transform(DataPoint p0)
		{
			throw new NotImplementedException();
		}

		internal CandleBox TransformBox(CandleBox p0)
		{
			throw new NotImplementedException();
		}

		internal void TransformPoints(DataPoint[] p0)
		{
			throw new NotImplementedException();
		}
	}
}
