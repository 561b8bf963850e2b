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
				data.xValues = new double[points.Length];
				data.yValues = new double[points.Length];
				for (int i = 0; i < points.Length; i++)
				{
					data.xValues[i] = points[i].X;
					data.yValues[i] = points[i].Y;
				}
				data.elementTypes[0] = typeof(float);
				data.elementTypes[1] = typeof(float);
			}
			else
			{
				Array array = (Array)values;
				double[] doubles = new C1ChartDataConverter(array).DoubleValArray;
				int index = type == ChartCoordData.ChartCoordType.DataX ? 0 : 1;
				if (index == 0)
				{
					data.xValues = (double[])doubles.Clone();
				}
				else
				{
					data.yValues = (double[])doubles.Clone();
				}
				data.elementTypes[index] = array.GetType().GetElementType();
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
				int count = data.VertexCount();
				PointF[] points = new PointF[count];
				for (int i = 0; i < count; i++)
				{
					points[i] = new PointF((float)data.xValues[i], (float)data.yValues[i]);
				}
				return points;
			}
			int index = type == ChartCoordData.ChartCoordType.DataX ? 0 : 1;
			double[] values = index == 0 ? data.xValues : data.yValues;
			Type elementType = data.elementTypes[index];
			Array result = Array.CreateInstance(elementType, values.Length);
			for (int i = 0; i < values.Length; i++)
			{
				result.SetValue(new C1ChartDataConverter(values[i]).ToType(elementType), i);
			}
			return result;
		}

		/// <summary>
		/// The polygon vertices as points.
		/// </summary>
		internal DataPoint[] ToDataPoints()
		{
			ChartCoordData data = Data;
			int count = data.VertexCount();
			DataPoint[] points = new DataPoint[count];
			for (int i = 0; i < count; i++)
			{
				points[i] = new DataPoint(data.xValues[i], data.yValues[i]);
			}
			return points;
		}
	}
}
