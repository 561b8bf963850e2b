/*
 * Converts chart values to pixels on a polar or radar plot and back, and hit tests points and
 * lines there. The base class reads the angular settings from the X axis and the radial settings
 * from the Y axis once in its constructor. ValueToPixel, PixelToValue and the hit tests then rely
 * on those cached fields. RadarSeries keeps the same radial math but puts each X value on one of
 * evenly spaced category spokes. When a category map is set, it takes drawn Y values from that map
 * through SnapToPoint.
 */
using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	#region Plot: PolarSeriesBase
	internal class PolarSeriesBase : HighlightTracker
	{
		protected Circular polarAxis;
		/// <summary>
		/// -1 unless the X axis is reversed; it multiplies the sine term so growing angles move up
		/// on screen.
		/// </summary>
		protected double yDirection = 1;
		/// <summary>
		/// Value at the pole: the Y axis minimum, or its maximum when the Y axis is reversed; radii
		/// are measured from it.
		/// </summary>
		protected double radialBase;
		protected double angleOffset;
		
		protected bool clampAngles;
		protected bool isReversed;

		protected DataPoint center = new DataPoint();
		protected double scale = 1;
		/// <summary>
		/// Axis limits cached at construction; IndexToPixel and IsInRange test against them.
		/// </summary>
		protected double maxY = double.NaN;
		protected double minY = double.NaN;
		protected double maxX = double.NaN;
		protected double minX = double.NaN;

		internal PolarSeriesBase(PlotRect plotRect, ChartGroup group) : base(plotRect, group)
		{
			ChartAxis ax = this.GetPrimarySettings();
			if (ax.IsReversed())
				yDirection = 1;
			else
				yDirection = -1;

			polarAxis = ax.GetCircular();
			angleOffset = ax.GetCircularStart();
			center = new DataPoint(ax.GetCenterPointF());
			clampAngles = ax.IsDegrees();
			scale = ax.GetScale();
			minX = ax.GetMinimum();
			maxX = ax.GetMaximum();

			ax = this.GetSecondarySettings();
			isReversed = ax.IsReversed();
			if (isReversed)
				radialBase = ax.GetMaximum();
			else
				radialBase = ax.GetMinimum();
			this.minY = ax.GetMinimum();
			this.maxY = ax.GetMaximum();
		}

		internal ChartAxis GetPrimarySettings()
		{
			return PlotArea.GetContainer().AxisX();
		}

		internal ChartAxis GetSecondarySettings()
		{
			return PlotArea.GetContainer().AxisY();
		}

		public override Point ValueToPixel(double xd, double yd)
		{
			Point p = this.EmptyPixel();
			
			// a is the angle in radians; the variable named angle holds the radial distance from
			// radialBase. With radialBase 0, yd 10, scale 2 and a of 0, the pixel lands 20 to the
			// right of center.
			double a = this.polarAxis.DisplayToRadians(xd + angleOffset);
			
			double angle;
			if (isReversed)
				angle = radialBase - yd;
			else
				angle = yd - radialBase;
			
			p.X = (int)Math.Round(angle * Math.Cos(a) * scale + this.center.X);
			p.Y = (int)Math.Round(angle * Math.Sin(a) * yDirection * scale + center.Y);
			
			return p;
		}

		public override DataPoint PixelToValue(int x, int y)
		{
			double dx = x - center.X;
			double dy = y - center.Y;
			double d = Math.Sqrt(dx * dx + dy * dy);
			
			if (d != 0)
			{
				dx = dx / d;
				// Dividing dy by yDirection undoes the flip applied in ValueToPixel(). A point exactly at the
				// center maps to angle 0.
				dy = dy / (d * yDirection);
			}
			else
			{
				dx = 0;
				dy = 0;
			}

			double a = Math.Atan2(dy, dx);
			double c = 2 * Math.PI;
			
			// Removes the axis start and wraps into 0 to 2π; the % operator keeps the sign, so
			// negative results get a full turn added.
			a -= this.polarAxis.GetStartRadians();
			a %= c;
			
			if (a < 0)
			{
				a += c;
			}

			// Degree axes get the angle in degrees; others keep radians.
			if (this.clampAngles)
			{
				a = this.polarAxis.RadiansToDegrees(a);
			}

			// Turns the pixel radius back into value units measured from radialBase, reversing the
			// radial step of ValueToPixel.
			d /= this.scale;

			if (this.isReversed)
			{
				d = this.radialBase - d;
			}
			else
			{
				d += this.radialBase;
			}

			DataPoint p = new DataPoint(a, d);

			return p;
		}

		/// <summary>
		/// Looks up the tracked point of the same series with exactly this X and takes its Y; with
		/// no match the result is EmptyValue.
		/// </summary>
		public virtual DataPoint SnapToPoint(int sIndex, int pIndex, DataPoint xy)
		{
			int i = 0;
			int n = TrackedPoints.Count;

			while (i < n)
			{
				TrackedPoint tc = TrackedPoints.PointAt(i);
				if (tc.SeriesIndex == sIndex && tc.X == xy.X)
				{
					xy.Y = tc.Y;
					break;
				}

				i++;
			}

			if (i == n)
				return this.EmptyValue();

			return xy;
		}

		public override Point IndexToPixel(int sIndex, int pIndex)
		{
			DataPoint p = this.IndexToValue(sIndex, pIndex);
			if (!this.IsPlottable(p))
				return this.EmptyPixel();

			// Drawn values are snapped without a range check; other values outside minY to maxY
			// give an empty pixel.
			if (this.UsesDrawnValues())
				p = this.SnapToPoint(sIndex, pIndex, p);
			else if ((p.Y < minY) || (p.Y > maxY))
				return this.EmptyPixel();

			return this.ValueToPixel(p.X, p.Y);
		}

		public override DataPoint GetLabelDirection(int sIndex, int pIndex)
		{
			DataPoint p1 = this.IndexToDrawnPixel(sIndex, pIndex);
			DataPoint c = this.center;
			// Unit vector pointing from the plot center to the drawn point.
			return HighlightTracker.UnitVector(c.X, c.Y, p1.X, p1.Y);
		}

		public override DataPoint GetDataLabelDirection(int sIndex, int pIndex)
		{
			return this.GetLabelDirection(sIndex, pIndex);
		}

		#region method: GetFocusDistance
		/// <summary>
		/// s and d are the pixel x and y. XCoord compares angles and YCoord compares radii, both in
		/// value units after PixelToValue; XandYCoord uses the pixel distance to the drawn point.
		/// </summary>
		private double GetFocusDistance(int s, int d, CoordinateFocusEnum xy, int i, int j)
		{
			double fv = double.MaxValue;
			DataPoint pt = this.EmptyValue();
			DataPoint ptTest = this.EmptyValue();

			switch (xy)
			{
				case CoordinateFocusEnum.XCoord:
					pt = this.PixelToValue(s, d);
					ptTest = this.IndexToValue(i, j);
					fv = Math.Abs(ptTest.X - pt.X);
					break;
				case CoordinateFocusEnum.YCoord:
					pt = this.PixelToValue(s, d);
					ptTest = this.IndexToValue(i, j);
					if (this.UsesDrawnValues())
						ptTest = this.SnapToPoint(i, j, ptTest);
					fv = Math.Abs(ptTest.Y - pt.Y);
					break;
				case CoordinateFocusEnum.XandYCoord:
					ptTest = this.IndexToDrawnPixel(i, j);
					pt.X = ptTest.X - s;
					pt.Y = ptTest.Y - d;
					fv = Math.Sqrt(pt.X * pt.X + pt.Y * pt.Y);
					break;
			}
	
			return fv;
		}

		public override bool HitTestPoint(int x, int y, CoordinateFocusEnum focus, ref int si, out int di, out int ts)
		{
			bool res = false;

			di = -1;
			ts = -1;

			double diff = double.MaxValue;
			double curr = 0;

			int j = this.GetSeriesList().Count;
			int i = 0;

			// A valid incoming si limits the search to that series; otherwise every series is
			// scanned and si is overwritten with the best one.
			if (si >= 0 && si < j)
			{
				i = si;
				j = si + 1;
			}
			
			while (i < j)
			{
				ChartDataSeries ds = this.GetSeriesList()[i];
				//for each data point
				DataPoint[] p = ds.GetPoints();
				int lj = p.Length;
				for (int k = 0; k < lj; k++)
				{
					DataPoint tp = p[k];

					// Hole points are skipped, so series holding only holes leave res false with
					// di and ts at -1.
					if (ds.IsHole(tp.X) || ds.IsHole(tp.Y))
						continue;
					curr = this.GetFocusDistance(x, y, focus, i, k);
					if (curr < diff)
					{
						si = i;
						di = k;
						diff = curr;
						res = true;
					}
				}

				i++;
			}

			if (res)
				ts = (int)Math.Round(diff);

			return res;
		}
		#endregion

		#region method: HitTestLine
		public override bool HitTestLine(int x, int y, ref int si, out int di)
		{
			bool res = false;

			di = -1;

			double diff = double.MaxValue;
			double curr = 0;

			int j = this.GetSeriesList().Count;
			int i = 0;

			if (si >= 0 && si < j)
			{
				i = si;
				j = si + 1;
			}

			while (i < j)
			{
				ChartDataSeries ds = this.GetSeriesList()[i];
				//for each data point
				DataPoint[] p = ds.GetPoints();

				// Each pair of neighbouring points forms a segment measured in pixel space; a pair
				// with any hole coordinate is skipped.
				int lj = p.Length - 1;
				
				for (int k = 0; k < lj; k++)
				{
					DataPoint p1 = p[k];
					DataPoint p2 = p[k + 1];

					if (ds.IsHole(p1.X) || ds.IsHole(p1.Y) || ds.IsHole(p2.X) || ds.IsHole(p2.Y))
						continue;

					p1 = this.IndexToDrawnPixel(i, k);
					p2 = this.IndexToDrawnPixel(i, k + 1);
					curr = C1.Win.C1ChartBase.ChartMath.DistanceToSegment(p1.X, p1.Y, p2.X, p2.Y, x, y);

					if (curr < diff)
					{
						si = i;
						diff = curr;
						res = true;
					}
				}

				i++;
			}

			// di receives the rounded pixel distance to the nearest segment, not a point index.
			if (res)
				di = (int)Math.Round(diff);

			return res;
		}
		#endregion

		public override bool IsInRange(double xd, double yd)
		{
			return xd >= minX && xd <= maxX && yd >= minY && yd <= maxY;
		}
	}
	#endregion

	#region Plot: RadarSeries
	/// <summary>
	/// Radar form where each X value must equal one of the X axis label values and maps to its own
	/// spoke.
	/// </summary>
	internal class RadarSeries : PolarSeriesBase
	{
		/// <summary>
		/// X axis label values in spoke order; spoke i stands for the i-th value.
		/// </summary>
		protected double[] categoryValues;
		protected SeriesValueIndex categoryMap;

		internal RadarSeries(PlotRect plotRect, ChartGroup group) : base(plotRect, group)
		{
			this.categoryValues = this.GetPrimarySettings().GetLabelValues();
		}

		internal void SetCategoryMap(SeriesValueIndex map)
		{
			this.categoryMap = map;
		}

		protected override bool UsesDrawnValues()
		{
            return this.categoryMap != null;
        }

		public override Point ValueToPixel(double xd, double yd)
		{
			Point p = this.EmptyPixel();
			int ac = this.categoryValues.Length;

			int i = 0;
			for (i = 0; i < ac; i++)
			{
				if (xd == this.categoryValues[i])
					break;
			}

			// An X matching no category gives the EmptyPixel value.
			if (i >= ac)
				return p;

			//this x is a ds pt value and can be converted to native coords
			xd = this.polarAxis._circularMax;
			// Spokes start a quarter of _circularMax in and are spaced evenly: with _circularMax
			// 360 and 4 categories, index 1 lands at 90 + 90 = 180 before angleOffset is added.
			xd = 0.25 * xd + i * xd / ac;
			
			double d = this.polarAxis.DisplayToRadians(xd + this.angleOffset);		//radians here
			
			double dAngle;
            if (this.isReversed)//largest data is max
				dAngle = this.radialBase - yd;
			else
				dAngle = yd - this.radialBase;

			// Both terms are negated compared with the base class, and yDirection moves to the X
			// term; PixelToValue undoes the same signs.
			p.X = (int)Math.Round(-this.yDirection * dAngle * Math.Cos(d) * scale + this.center.X);
			p.Y = (int)Math.Round(-dAngle * Math.Sin(d) * scale + this.center.Y);
			
			return p;
		}

		public override DataPoint PixelToValue(int x, int y)
		{
			double dx = x - center.X;
			double dy = y - center.Y;
			double d = Math.Sqrt(dx * dx + dy * dy);
			
			if (d != 0)
			{
				dx = dx / (-d * this.yDirection);
				dy = dy / (-d);
			}
			else
			{
				dx = 0;
				dy = 0;
			}

			double a = Math.Atan2(dy, dx);
			double c = 2 * Math.PI;
			a -= this.polarAxis.GetStartRadians();
			//start at 90 from here...
			a -= Math.PI / 2;
			a %= c;

			if (a < 0)
				a += c;

			int j = this.categoryValues.Length;

			double dd = c / j;
			
			// Picks the nearest spoke. With 4 categories the spacing is π/2, and a = 1.0 starts at
			// spoke 0 but moves to spoke 1 since 1.0 is farther from 0 than from π/2. The last
			// sector wraps back to spoke 0 when nearer a full turn.
			y = FloorToInt(a / dd);
			
			if (y < j - 1)
			{
				if (Math.Abs(a - y * dd) > Math.Abs((y + 1) * dd - a))
					y += 1;
			}
			else if (Math.Abs(a - y * dd) > Math.Abs(c - a))
				y = 0;

			d /= scale;

			if (this.isReversed)
				d = this.radialBase - d;
			else
				d += this.radialBase;
			
			DataPoint p = new DataPoint(categoryValues[y], d);

			return p;
		}

		/// <summary>
		/// Needs categoryMap set. Reads this series' Y from the category group matching the X
		/// value; a missing group or entry, a hole, or a value outside minY to maxY gives
		/// EmptyValue.
		/// </summary>
		public override DataPoint SnapToPoint(int sIndex, int pIndex, DataPoint xy)
		{
			// xy here contains an XValue (Point.X) rather than degrees (Point.Y)
			// we need to convert to native coords, check containing range and convert back

			SeriesValueIndex.ValueGroup cp = categoryMap.FindGroupByValue(xy.X);
			
			if (cp == null)
				return this.EmptyValue();

			SeriesValueIndex.ValuePoint p = cp.FindEntry(sIndex);
            
			if (p == null || p.Amount < minY || p.Amount > maxY || GetChartData().IsHole(p.Amount))
				return this.EmptyValue();

			xy.Y = p.Amount;
			return xy;
		}

		/// <summary>
		/// Without a category map the base behaviour applies; with one, the snapped value is range
		/// checked as well.
		/// </summary>
		public override Point IndexToPixel(int sIndex, int pIndex)
		{
			if (categoryMap == null)
				return base.IndexToPixel(sIndex, pIndex);
			
			DataPoint p = this.IndexToValue(sIndex, pIndex);
			if (!this.IsPlottable(p))
				return this.EmptyPixel();
			
			if (this.UsesDrawnValues())
				p = this.SnapToPoint(sIndex, pIndex, p);

			if ((p.Y < minY) || (p.Y > maxY))
				return this.EmptyPixel();

			return this.ValueToPixel(p.X, p.Y);
		}

		/// <summary>
		/// Counts the plot point sets drawn for one series; FindPlotPointSet treats each set's
		/// PointIndex as its array index.
		/// </summary>
		public virtual int getAreaArrayCount(int iser)
		{
			int narr = 0;
			if (this.Points != null)
			{
				foreach (SeriesChartDrawer.PlotPointSet a in this.Points)
				{
					if (a.SeriesIndex == iser)
						narr++;
				}
			}

			return narr;
		}

		private SeriesChartDrawer.PlotPointSet FindPlotPointSet(int seriesIndex, int arrayIndex)
		{
			if (this.Points != null)
			{
				foreach (SeriesChartDrawer.PlotPointSet a in this.Points)
				{
					if (a.SeriesIndex == seriesIndex && a.PointIndex == arrayIndex)
						return a;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the X values of the matching set, or null when none matches.
		/// </summary>
		public virtual double[] getAreaX(int iser, int iarr)
		{
			SeriesChartDrawer.PlotPointSet a = this.FindPlotPointSet(iser, iarr);
			if (a != null)
				return a.XValues;

			return null;
		}

		/// <summary>
		/// Returns the Y values of the matching set, or null when none matches.
		/// </summary>
		public virtual double[] getAreaY(int iser, int iarr)
		{
			SeriesChartDrawer.PlotPointSet a = this.FindPlotPointSet(iser, iarr);
			if (a != null)
				return a.YValues;

			return null;
		}
	}
	#endregion
}
