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
	/// ChartCoordData
	/// </summary>
	internal class ChartCoordData
	{
		internal ChartCoordData(ChartCoordHolder p0)
		{
		}

		internal int a()
		{
			throw new NotImplementedException();
		}

		internal double[] amp
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal double[] amq
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Type[] amr
		{
			get { throw new NotImplementedException(); }
		}
		/// <summary>
		/// ChartCoordType
		/// </summary>
		internal enum ChartCoordType
		{
			DataX,
			DataY,
			PointData
		}
	}
}
