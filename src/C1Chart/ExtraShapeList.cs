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
	/// ExtraShapeList
	/// </summary>
	internal class ExtraShapeList : System.Collections.ArrayList
	{
		internal ExtraShapeList(int p0)
		{
		}

		internal ExtraShapeList(string p0, Type p1, double p2, ExtraShapeList.HoleTest p3)
		{
		}

		internal ExtraShapeList(string p0, object p1, double p2, ExtraShapeList.HoleTest p3)
		{
		}

		internal ExtraShapeList()
		{
		}

		internal void AddSegments(SegmentEntry[] p0)
		{
			throw new NotImplementedException();
		}

		internal void AddShapes(SegmentEntry[] p0)
		{
			throw new NotImplementedException();
		}

		internal Array GetData()
		{
			throw new NotImplementedException();
		}

		internal void SetData(Array p0)
		{
			throw new NotImplementedException();
		}
		/// <summary>
		/// HoleTest
		/// </summary>
		internal delegate bool HoleTest(object p0);
	}
}
