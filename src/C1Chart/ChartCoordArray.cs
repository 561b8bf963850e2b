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
	/// The X values, the Y values or the points (PointData) of an alarm zone polygon. Values are
	/// set from and read back as arrays; a change repaints the zone.
	/// </summary>
	public class ChartCoordArray
	{
		private ChartCoordHolder holder;
		private ChartCoordData.ChartCoordType type;

		internal ChartCoordArray(ChartCoordHolder holder, ChartCoordData.ChartCoordType type)
		{
			this.holder = holder;
			this.type = type;
		}

		private ChartCoordData Data
		{
			get { return (ChartCoordData)holder.CoordData; }
		}

		/// <summary>
		/// Copies the values of an array (double[], DateTime[] or other element types; PointF[]
		/// for PointData) into the polygon.
		/// </summary>
		public void CopyDataIn(object values)
		{
			ChartCoordData data = Data;
			if (type == ChartCoordData.ChartCoordType.PointData)
			{
				PointF[] points = (PointF[])values;
				data.amp = new double[points.Length];
				data.amq = new double[points.Length];
				for (int i = 0; i < points.Length; i++)
				{
					data.amp[i] = points[i].X;
					data.amq[i] = points[i].Y;
				}
				data.amr[0] = typeof(float);
				data.amr[1] = typeof(float);
			}
			else
			{
				Array array = (Array)values;
				double[] doubles = new C1ChartDataConverter(array).DoubleValArray;
				int index = type == ChartCoordData.ChartCoordType.DataX ? 0 : 1;
				if (index == 0)
				{
					data.amp = (double[])doubles.Clone();
				}
				else
				{
					data.amq = (double[])doubles.Clone();
				}
				data.amr[index] = array.GetType().GetElementType();
			}
			data.Changed();
		}

		/// <summary>
		/// A copy of the values in the element type they were given in (PointF[] for PointData).
		/// </summary>
		public object CopyDataOut()
		{
			ChartCoordData data = Data;
			if (type == ChartCoordData.ChartCoordType.PointData)
			{
				int count = data.a();
				PointF[] points = new PointF[count];
				for (int i = 0; i < count; i++)
				{
					points[i] = new PointF((float)data.amp[i], (float)data.amq[i]);
				}
				return points;
			}
			int index = type == ChartCoordData.ChartCoordType.DataX ? 0 : 1;
			double[] values = index == 0 ? data.amp : data.amq;
			Type elementType = data.amr[index];
			Array result = Array.CreateInstance(elementType, values.Length);
			for (int i = 0; i < values.Length; i++)
			{
				result.SetValue(new C1ChartDataConverter(values[i]).a(elementType), i);
			}
			return result;
		}

		/// <summary>
		/// The polygon vertices as points.
		/// </summary>
		internal DataPoint[] e()
		{
			ChartCoordData data = Data;
			int count = data.a();
			DataPoint[] points = new DataPoint[count];
			for (int i = 0; i < count; i++)
			{
				points[i] = new DataPoint(data.amp[i], data.amq[i]);
			}
			return points;
		}
	}
}
