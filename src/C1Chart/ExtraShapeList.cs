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
	/// A list of shapes kept in drawing order for the 3D views and hit tests; the data editor also
	/// uses it as one column of values with a title, an element type and a hole test.
	/// </summary>
	internal class ExtraShapeList : System.Collections.ArrayList
	{
		private string title = string.Empty;
		private Type dataType = typeof(double);
		private double hole = double.NaN;
		private ExtraShapeList.HoleTest holeTest;

		internal ExtraShapeList()
		{
		}

		internal ExtraShapeList(int capacity) : base(capacity)
		{
		}

		/// <summary>
		/// An empty column whose values have the given element type.
		/// </summary>
		internal ExtraShapeList(string title, Type dataType, double hole, ExtraShapeList.HoleTest holeTest)
		{
			this.title = title;
			this.dataType = dataType;
			this.hole = hole;
			this.holeTest = holeTest;
		}

		/// <summary>
		/// A column holding the values of an array, with the array's element type.
		/// </summary>
		internal ExtraShapeList(string title, object data, double hole, ExtraShapeList.HoleTest holeTest)
			: this(title, data.GetType().GetElementType(), hole, holeTest)
		{
			SetData((Array)data);
		}

		/// <summary>
		/// The column title.
		/// </summary>
		internal string Title
		{
			get { return title; }
		}

		/// <summary>
		/// The element type of the column values.
		/// </summary>
		internal Type DataType
		{
			get { return dataType; }
		}

		/// <summary>
		/// The value that marks a hole in the column.
		/// </summary>
		internal double Hole
		{
			get { return hole; }
		}

		/// <summary>
		/// True when the value counts as a hole for the array the column came from.
		/// </summary>
		internal bool IsHole(object value)
		{
			return holeTest != null && holeTest(value);
		}

		/// <summary>
		/// The values as an array of the column's element type.
		/// </summary>
		internal Array GetData()
		{
			Array data = Array.CreateInstance(dataType, Count);
			for (int i = 0; i < Count; i++)
			{
				data.SetValue(this[i], i);
			}
			return data;
		}

		/// <summary>
		/// Replaces the values by those of the array.
		/// </summary>
		internal void SetData(Array data)
		{
			Clear();
			AddRange(data);
		}

		/// <summary>
		/// Tells whether a value of a column is a hole.
		/// </summary>
		internal delegate bool HoleTest(object value);
	}
}
