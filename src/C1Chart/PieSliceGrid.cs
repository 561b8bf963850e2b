/*
 * Keeps the geometry of a grid of pie charts so that pixels can be mapped to slices and slices to
 * pixels. The constructor sizes the slice table from the series and point counts, and
 * SetInnerRadius or SetRadii and SetSliceBounds must then supply radii and each slice before
 * GetSliceCenter, IndexToRect or the distance methods read them. Each pie is one point index, laid
 * out row by row in the bounds grid, and each of its slices is one series. FindNearestSlice picks
 * the grid cell under the pixel and measures the distance to every slice of that pie with circle
 * or ellipse geometry. Any 3D outlines registered through SetPolys may then replace that result.
 */
using System;
using System.Drawing;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	internal class PieSliceGrid : HighlightTracker
	{
		/// <summary>
		/// Pi divided by 180; multiplying degrees by it gives radians.
		/// </summary>
		private const double DegreesToRadians = 0.017453292519943295;

		private RectangleF bounds = RectangleF.Empty;
		private int rowCount;
		private int columnCount;
		private int seriesCount;
		private int pointCount;

		private double innerRadius;
		private double radiusX;
		private double radiusY;

		/// <summary>
		/// Set by SetRadii; once true, center and distance calculations use radiusX and radiusY
		/// with AdjustAngle instead of the single radius.
		/// </summary>
		internal bool isEllipse;
		/// <summary>
		/// Hold radiusX and radiusY scaled by the inner radius percentage; the ellipse distance
		/// methods treat them as the inner edge of each slice.
		/// </summary>
		private double explodeX;
		private double explodeY;

		/// <summary>
		/// One entry per slice in GetIndex order. The code reads X and Y back as the pie center,
		/// and Width and Height as the start and sweep angles in degrees. An entry left at
		/// RectangleF.Empty marks a slice never given bounds.
		/// </summary>
		private RectangleF[] sliceRects;
		/// <summary>
		/// Per-pie 3D outline lists from SetPolys, allocated on first use; null means no slice has
		/// outlines.
		/// </summary>
		private PointOutlineList[] polys;
		/// <summary>
		/// Pie centers per point index, filled from outside this class; used instead of the slice
		/// center when a distance is asked for in plot area coordinates.
		/// </summary>
		internal Point[] pointLocations;

		internal int labelOffset;
		/// <summary>
		/// Flattened copy of all polys outlines, rebuilt by get3DPolyCount and read by
		/// get3DPolyDataIndex and get3DPoly.
		/// </summary>
		private PointOutlineList polyList;

		/// <summary>
		/// Circle radius in the same units as the slice centers; set by SetInnerRadius.
		/// </summary>
		private double radius = 1;

		internal PieSliceGrid(PlotRect plotRect, ChartGroup group, RectangleF bounds, int rowCount, int columnCount, int seriesCount, int pointCount) : base(plotRect, group)
		{
			this.bounds = bounds;
			this.rowCount = rowCount;
			this.columnCount = columnCount;
			this.seriesCount = seriesCount;
			this.pointCount = pointCount;

			// Slices are stored flat, seriesCount per pie, so the table holds seriesCount *
			// pointCount entries; every entry starts Empty so GetSliceCenter can tell unset slices
			// apart.
			int n = seriesCount * pointCount;
			this.sliceRects = new RectangleF[n];
			for (int i = 0; i < n; i++)
				this.sliceRects[i] = RectangleF.Empty;

			this.pointLocations = new Point[pointCount];
		}

		#region method: GetIndex
		/// <summary>
		/// Maps a series and point pair to the flat slice index, keeping all slices of one pie
		/// adjacent. With seriesCount 3, sIndex 1 and pIndex 2 give 2 * 3 + 1 = 7. Out-of-range
		/// indices throw ArgumentException, which is why HitTestDistance calls it just to validate.
		/// </summary>
		internal int GetIndex(int sIndex, int pIndex)
		{
			if (sIndex < 0 || sIndex >= seriesCount)
				throw new ArgumentException(ControlLocalizer.GetString("Invalid series index specified"));
			if (pIndex < 0 || pIndex >= pointCount)
				throw new ArgumentException(ControlLocalizer.GetString("Invalid point index specified"));

			return pIndex * seriesCount + sIndex;
		}
		#endregion

		#region method: SplitIndex
		/// <summary>
		/// Reverses GetIndex: pIndex is the quotient from IntDivide and sIndex is what remains
		/// after pIndex * seriesCount, so with seriesCount 3, index 7 splits into pIndex 2 and
		/// sIndex 1.
		/// </summary>
		internal int SplitIndex(int index, out int sIndex)
		{
			if (index < 0 || index >= seriesCount * pointCount)
				throw new ArgumentException(ControlLocalizer.GetString("Invalid index specified"));

			int pIndex = this.IntDivide(index, seriesCount);
			sIndex = index - (pIndex * seriesCount);
			return pIndex;
		}
		#endregion

		/// <summary>
		/// Pie.InnerRadius is read as a percentage of the radius: a factor of 80 with InnerRadius
		/// 25 gives innerRadius 20.
		/// </summary>
		internal void SetInnerRadius(double factor)
		{
			this.radius = factor;
			this.innerRadius = this.radius * 0.01 * this.Group.Pie.InnerRadius;
		}

		#region method: SetRadii
		/// <summary>
		/// Switches the grid to elliptical pies for every later center and distance calculation.
		/// </summary>
		internal void SetRadii(double x, double y)
		{
			this.radiusX = x;
			this.radiusY = y;
			this.isEllipse = true;

			double factor = 0.01 * this.Group.Pie.InnerRadius;
			this.explodeX = x * factor;
			this.explodeY = y * factor;
		}
		#endregion

		#region method: SetSliceBounds
		internal void SetSliceBounds(int sIndex, int pIndex, double startAngle, double sweepAngle, double centerX, double centerY)
		{
			int index = GetIndex(sIndex, pIndex);
			this.sliceRects[index] = new CandleBox(startAngle, sweepAngle, centerX, centerY).ToRectangleF();
		}
		#endregion

		#region method: GetSliceCenter
		/// <summary>
		/// Finds the point at the middle of a slice's angular span. With explode false the result
		/// is the slice center moved out by the radius. With explode true it is a direction from
		/// the origin: length 1 for circles, and for ellipses with the Y part scaled by radiusY /
		/// radiusX. Throws when the slice was never given bounds.
		/// </summary>
		private DataPoint GetSliceCenter(int sIndex, int pIndex, bool explode)
		{
			int index = GetIndex(sIndex, pIndex);
			RectangleF r = this.sliceRects[index];

			if (r.Equals(RectangleF.Empty))
				throw new ArgumentException(ControlLocalizer.GetString("Pie slice does not exist"));

			double factor;
			DataPoint p;
			if (explode)
			{
				factor = 1;
				p = new DataPoint(0, 0);
			}
			else
			{
				factor = radius;
				p = new DataPoint(r.Location);
			}

			// Ellipse angles are mapped through AdjustAngle first, and an end that wraps below the
			// start gets a full turn added so the midpoint falls inside the slice.
			if (isEllipse)
			{
				double start = r.Width;
				start *= DegreesToRadians;
				double end = r.Width + r.Height;
				end *= DegreesToRadians;

				// adjust angles to the ellipse ratio
				start = AdjustAngle(start);
				end = AdjustAngle(end);

				if (end < start)
					end += 2 * Math.PI;

				double center = (start + end) / 2;

				if (explode)
				{
					p.X = p.X + Math.Cos(center);
					p.Y = p.Y + (radiusY / radiusX) * Math.Sin(center);
				}
				else
				{
					p.X = p.X + radiusX * Math.Cos(center);
					p.Y = p.Y + radiusY * Math.Sin(center);
				}
			}
			else
			{
				// For a circle the midpoint is start plus half the sweep: a slice starting at 0
				// with a 90 degree sweep gives 45 degrees, so explode true returns about (0.707,
				// 0.707).
				double center = r.Width + r.Height / 2;
				center *= DegreesToRadians;

				p.X = p.X + factor * Math.Cos(center);
				p.Y = p.Y + factor * Math.Sin(center);
			}

			return p;
		}
		#endregion

		public override Point IndexToPixel(int sIndex, int pIndex)
		{
			return this.GetSliceCenter(sIndex, pIndex, false).ToPoint();
		}

		/// <summary>
		/// Any exception from GetSliceCenter, such as a bad index or a slice without bounds, is
		/// swallowed and EmptyValue is returned instead.
		/// </summary>
		public override DataPoint GetLabelDirection(int sIndex, int pIndex)
		{
			try
			{
				return this.GetSliceCenter(sIndex, pIndex, true);
			}
			catch { }

			return this.EmptyValue();
		}

		public override DataPoint GetDataLabelDirection(int sIndex, int pIndex)
		{
			return this.GetLabelDirection(sIndex, pIndex);
		}

		#region method: HitTest
		/// <summary>
		/// Returns true whenever there is at least one series and one point, even when no slice was
		/// found and si, di and ts stay -1. ts is the nearest distance rounded to an integer.
		/// </summary>
		public override bool HitTestPoint(int x, int y, CoordinateFocusEnum focus, ref int si, out int di, out int ts)
		{
			si = -1;
			di = -1;
			ts = -1;

			if (this.seriesCount <= 0 || this.pointCount <= 0)
				return false;

			double min = double.MaxValue;
			int i = this.FindNearestSlice(x, y, out min);
			if (i >= 0)
			{
				ts = (int)Math.Round(min);
				di = this.SplitIndex(i, out si);
			}

			return true;
		}
		#endregion

		#region method: FindNearestSlice
		/// <summary>
		/// Returns the flat index of the slice nearest to (xd, yd), or -1, and puts the distance in
		/// dist, which is 0 for a point inside a slice.
		/// </summary>
		internal int FindNearestSlice(double xd, double yd, out double dist)
		{
			// Set start index.
			int start = -1;
			dist = double.MaxValue;

			// Cell size of the pie grid; the pixel's cell is clamped into the grid so points
			// outside bounds still test the nearest edge cell.
			double cw = this.bounds.Width / columnCount;
			double ch = this.bounds.Height / rowCount;

			int xIndex = FloorToInt((xd - this.bounds.X) / cw);
			if (xIndex < 0)
				xIndex = 0;
			if (xIndex >= columnCount)
				xIndex = columnCount - 1;

			int yIndex = FloorToInt((yd - this.bounds.Y) / ch);
			if (yIndex < 0)
				yIndex = 0;
			if (yIndex >= rowCount)
				yIndex = rowCount - 1;

			// Row-major pie index. On an empty cell of a partly filled last row, it takes the pie
			// above when the cell to the left is empty too. Otherwise it takes the pie above when
			// the pixel sits at least as near the cell's top as its left edge, else the pie to the
			// left. With 3 columns and pointCount 4, cell row 1, column 2 gives 5, then 2.
			int pIndex = yIndex * columnCount + xIndex;	// Pie index
			if (pIndex >= pointCount)
			{
				if (pIndex - 1 >= pointCount)
					pIndex -= columnCount;
				else if ((yd - (this.bounds.Top + yIndex * ch)) <= (xd - (this.bounds.Left + xIndex * cw)))
					pIndex -= columnCount;
				else
					pIndex--;
			}

			// Squared radius, compared with squared distances so no square root is needed for the
			// inside test.
			double ex = radius * radius;
			int i = GetIndex(0, pIndex);
			int end = i + seriesCount;

			while (i < end)
			{
				if (isEllipse) // explode different
				{
					// Ellipse slices are measured by GetExplodedDistance; an exact hit of 0 ends
					// the search early.
					double dd = this.GetExplodedDistance(i, xd, yd);

					if (dd < dist)
					{
						dist = dd;
						start = i;
					}

					if (dist == 0)
						break;

					i++;
					continue;
				}//end explode

				RectangleF r = this.sliceRects[i];
				// Slices whose center holds a hole value are skipped.
				if (!this.GetChartData().IsHole(r.X) && !this.GetChartData().IsHole(r.Y))
				{
					double x = xd - r.X;
					double y = yd - r.Y;
					double dsq = x * x + y * y;
					// The Y offset is negated so the angle runs counterclockwise on screen, then
					// normalized into 0 to 360; the stored start and end angles are negated to
					// compare in the same sense.
					double angle = Math.Atan2(-y, x) * 180.0 / Math.PI % 360.0;	// Get angle from center.
					if (angle < 0)
						angle += 360;

					double start1 = -r.Width;
					double end1 = -(r.Width + r.Height);

					// Solve the y = f(x) and check if it is insider slice angle.
					if ((angle >= start1 && angle <= end1) || (end1 >= 360 && (angle + 360) <= end1))
					{
						// Inside the circle, a point in the inner hole gets its distance to the
						// inner edge and any other point gets 0; in both cases the search stops at
						// this slice.
						if (dsq <= ex)
						{
							if (dsq < innerRadius * innerRadius)
								dist = innerRadius - Math.Sqrt(dsq);
							else
								dist = 0;

							start = i;
							break;
						}

						// Beyond the radius but within the angles, the distance is the gap to the
						// arc.
						double d = Math.Sqrt(dsq) - radius;

						if (d < dist)
						{
							dist = d;
							start = i;
						}
					}
					else	// Outside the error of angle test.
					{
						// Convert angles to radian.
						start1 *= DegreesToRadians;
						end1 *= DegreesToRadians;

						// Outside the slice's angles the distance is taken to the two radial
						// edges, each a segment from the center to the rim at the start or end
						// angle.
						double startLineX = r.X + radius * Math.Cos(start1);
						double startLineY = r.Y + (-1) * radius * Math.Sin(start1);

						double endLineX = r.X + radius * Math.Cos(end1);
						double endLineY = r.Y + (-1) * radius * Math.Sin(end1);

						double tempDist = base.DistanceToSegment(r.X, r.Y, startLineX, startLineY, xd, yd);
						if (tempDist < dist)
						{
							dist = tempDist;
							start = i;
						}

						tempDist = base.DistanceToSegment(r.X, r.Y, endLineX, endLineY, xd, yd);
						if (tempDist < dist)
						{
							dist = tempDist;
							start = i;
						}
					}
				}
				i++;
			}	// End while

			//Check if explode 3D
			int si, di;
			double tdist;
			// If this pie has 3D outlines and no exact hit was found, FindNearest gets the current
			// best distance; when it returns true, its series and point indices and its distance
			// replace the result.
			if (this.polys != null && dist != 0 && polys.Length > pIndex && polys[pIndex] != null && polys[pIndex].FindNearest(xd, yd, dist, out si, out di, out tdist))
			{
				start = GetIndex(si, di);
				dist = tdist;
			}

			return start;
		}
		#endregion

		#region method: GetSliceRect
		/// <summary>
		/// Returns the slice center in X and Y, the start angle in Width and the end angle (start
		/// plus sweep) in Height; a slice whose center is a hole gives an empty rectangle.
		/// </summary>
		public override RectangleF IndexToRect(int sIndex, int pIndex)
		{
			RectangleF r = (RectangleF)Rectangle.Empty;

			int i = GetIndex(sIndex, pIndex);
			RectangleF p = this.sliceRects[i];

			if (!this.GetChartData().IsHole(p.X) && !this.GetChartData().IsHole(p.Y))
			{
				r.X = p.X;
				r.Y = p.Y;
				r.Width = p.Width;
				r.Height = r.Width + p.Height;
			}

			return r;
		}
		#endregion

		#region method: AdjustAngle
		/// <summary>
		/// Maps an angle in radians on a circle to the matching parametric angle on the ellipse,
		/// returned in 0 to 2π; circles pass through unchanged. xyDirRev uses radiusY / radiusX as
		/// the ratio instead of radiusX / radiusY.
		/// </summary>
		internal double AdjustAngle(double angle, bool xyDirRev)
		{
			if (!isEllipse)
				return angle;

			double sRatio;
			if (xyDirRev)
				sRatio = radiusY / radiusX; //x - vertical, rev x
			else
				sRatio = radiusX / radiusY; //horizontal x

			// convert to an angle between 0 and 2pi
			while (angle < 0)
			{
				angle += 2 * Math.PI;
			}
			while (angle > 2 * Math.PI)
			{
				angle -= 2 * Math.PI;
			}

			// Math.Atan only returns -π/2 to π/2, so angles past π/2 up to 3π/2 get π added and
			// negative results a full turn. With radiusX 2 and radiusY 1, π/4 becomes Atan(2 * 1),
			// about 1.107.
			double atan = Math.Atan(sRatio * Math.Tan(angle));

			if (angle > 1.5707963267948966 && angle <= 4.71238898038469)
				atan += Math.PI;

			if (atan < 0)
				atan += 2 * Math.PI;

			return atan;
		}
        internal double AdjustAngle(double angle)
		{
            return this.AdjustAngle(angle, false);
		}
        #endregion

        /// <summary>
        /// GetIndex runs only to throw on bad indices; the distance is truncated to int.
        /// </summary>
        internal int HitTestDistance(int sIndex, int pIndex, int px, int py, bool ptInPlotAreaCoord)
		{
			this.GetIndex(sIndex, pIndex);
			return (int)this.GetSliceDistance(sIndex, pIndex, px, py, ptInPlotAreaCoord);
		}
        #region Distance of point from arc

        //This method is used to calculate distance of a point from a certain circle
        private double GetSliceDistance(int sIndex, int pIndex, double px, double py, bool ptInPlotAreaCoord)
		{
			// Circles use the same angle and radial tests as FindNearestSlice but return 0
			// anywhere inside the radius, with no inner hole; ellipses go to
			// GetExplodedSliceDistance.
			int index = GetIndex(sIndex, pIndex);
			if (isEllipse)
			{
				return GetExplodedSliceDistance(sIndex, pIndex, px, py, ptInPlotAreaCoord);
			}
			double innerPie = radius;
			RectangleF sliceRect = sliceRects[index];

			// In plot area coordinates the center comes from pointLocations and the radius grows
			// by 10 percent, so a radius of 50 is tested as 55.
			if (ptInPlotAreaCoord)
			{
				sliceRect.X = pointLocations[pIndex].X;
				sliceRect.Y = pointLocations[pIndex].Y;
				innerPie = radius * 1.1;
			}

			double distance = double.MaxValue;
			double ir2 = innerPie * innerPie;
			if (!GetChartData().IsHole(sliceRect.X) && !GetChartData().IsHole(sliceRect.Y))
			{
				double dx = px - sliceRect.X;
				double dy = py - sliceRect.Y;
				double dsq = dx * dx + dy * dy;
				double angle = Math.Atan2(-dy, dx) * 180 / Math.PI % 360;
				if (angle < 0)
					angle += 360;
				double startAngle = -sliceRect.Width;
				double endAngle = -(sliceRect.Width + sliceRect.Height);
				if ((angle >= startAngle && angle <= endAngle) || (endAngle >= 360 && (angle + 360) <= endAngle))
				{
					if (dsq <= ir2)
					{
						distance = 0;
						return distance;
					}

					double dist = Math.Sqrt(dsq) - innerPie;
					if (dist < distance)
						distance = dist;
				}
				else
				{
					startAngle *= DegreesToRadians;
					endAngle *= DegreesToRadians;

					double startLineX = sliceRect.X + innerPie * Math.Cos(startAngle);
					double startLineY = sliceRect.Y + (-1) * innerPie * Math.Sin(startAngle);

					double endLineX = sliceRect.X + innerPie * Math.Cos(endAngle);
					double endLineY = sliceRect.Y + (-1) * innerPie * Math.Sin(endAngle);

					double tempDist = base.DistanceToSegment(sliceRect.X, sliceRect.Y, startLineX, startLineY, px, py);
					if (tempDist < distance)
						distance = tempDist;

					tempDist = base.DistanceToSegment(sliceRect.X, sliceRect.Y, endLineX, endLineY, px, py);
					if (tempDist < distance)
						distance = tempDist;
				}
			}

			return distance;
		}

		/// <summary>
		/// Elliptical form of GetSliceDistance; in plot area coordinates it also moves the center
		/// up by labelOffset and enlarges both radii by 10 percent.
		/// </summary>
		private double GetExplodedSliceDistance(int sIndex, int pIndex, double px, double py, bool ptInPlotAreaCoord)
		{
			double distance = double.MaxValue;
			int index = GetIndex(sIndex, pIndex);
			RectangleF sliceRect = sliceRects[index];

			double r1 = this.radiusX, r2 = this.radiusY;
			if (ptInPlotAreaCoord)
			{
				sliceRect.X = pointLocations[pIndex].X;
				sliceRect.Y = (pointLocations[pIndex].Y - labelOffset);
				r1 = radiusX * 1.1;
				r2 = radiusY * 1.1;
			}

			if (!GetChartData().IsHole(sliceRect.X) && !GetChartData().IsHole(sliceRect.Y))
			{
				double dx = px - sliceRect.X;
				double dy = py - sliceRect.Y;
				double dsq = dx * dx + dy * dy;
				// Unlike the circle tests, the Y offset is not negated and the stored angles are
				// compared as they are.
				double angle1 = Math.Atan2(dy, dx) * 180 / Math.PI;	// Get angle from center.
				if (angle1 < 0)
					angle1 += 360;

				double start = sliceRect.Width;
				double end = sliceRect.Width + sliceRect.Height;

				// Adjust angles to the ellipse ratio
				double angle = this.AdjustAngle(angle1 * Math.PI / 180);

				// The y = f(x) test is used for angles inside the slice
				if ((angle1 >= start && angle1 <= end) || (end >= 360 && (angle1 + 360) <= end))
				{
					// xsq and ysq are the offsets to the ellipse rim along the adjusted angle, so
					// fsq is the squared rim distance in that direction; the inner limit scales
					// the same offsets by explodeX and explodeY.
					double xsq = r1 * Math.Cos(angle);
					double ysq = r2 * Math.Sin(angle);
					double fsq = xsq * xsq + ysq * ysq;

					if (dsq <= fsq)
					{
						double dlimitx = this.explodeX * xsq / r1;
						double dlimity = this.explodeY * ysq / r2;
						double dlimit = dlimitx * dlimitx + dlimity * dlimity;

						// Between the inner limit and the rim the point is in the slice and gets
						// 0. Nearer the center it gets its gap to the inner limit, and beyond the
						// rim its gap to the rim.
						if (dsq > dlimit)
						{
							distance = 0;
						}
						else
						{
							distance = Math.Sqrt(dlimit) - Math.Sqrt(dsq);
						}
					}
					else	// Outside the error of angle test.
					{
						double dist = Math.Sqrt(dsq) - Math.Sqrt(fsq);

						if (dist < distance)
						{
							distance = dist;
						}
					}
				}
				else	// Outside the error of angle test.
				{
					// Start and end are turned into ellipse angles before the two radial edges are
					// built, so the edges end on the rim.
					start *= DegreesToRadians;
					end *= DegreesToRadians;

					// Adjust angles to the ellipse ratio
					start = this.AdjustAngle(start);
					end = this.AdjustAngle(end);

					double startLineX = sliceRect.X + r1 * Math.Cos(start);
					double startLineY = sliceRect.Y + r2 * Math.Sin(start);

					double endLineX = sliceRect.X + r1 * Math.Cos(end);
					double endLineY = sliceRect.Y + r2 * Math.Sin(end);

					double tempDist = base.DistanceToSegment(sliceRect.X, sliceRect.Y, startLineX, startLineY, px, py);
					if (tempDist < distance)
					{
						distance = tempDist;
					}

					tempDist = base.DistanceToSegment(sliceRect.X, sliceRect.Y, endLineX, endLineY, px, py);
					if (tempDist < distance)
					{
						distance = tempDist;
					}
				}
			}

			return distance;
		}

		//Overload for exploded slices
		private double GetExplodedDistance(int s, double px, double py)
		{
			// Same ellipse test as GetExplodedSliceDistance, but it takes the flat slice index and
			// always uses the stored center with radiusX and radiusY.
			double distance = double.MaxValue;
						
			RectangleF sliceRect = sliceRects[s];
			if (!GetChartData().IsHole(sliceRect.X) && !GetChartData().IsHole(sliceRect.Y))
			{
				double dx = px - sliceRect.X;
				double dy = py - sliceRect.Y;
				double dsq = dx * dx + dy * dy; //Distance from the center of the pie slice
				double angle1 = Math.Atan2(dy, dx) * 180 / Math.PI;	// Get angle from center.
				if (angle1 < 0)
					angle1 += 360;

				double start = sliceRect.Width;
				double end = sliceRect.Width + sliceRect.Height;

                // Adjust angles to the ellipse ratio
                double angle = this.AdjustAngle(angle1 * Math.PI / 180);

				// The y = f(x) test is used for angles inside the slice
				if ((angle1 >= start && angle1 <= end) || (end >= 360 && (angle1 + 360) <= end))
				{
					double xsq = radiusX * Math.Cos(angle);
					double ysq = radiusY * Math.Sin(angle);
					double fsq = xsq * xsq + ysq * ysq;

					if (dsq <= fsq)
					{
						double dlimitx = this.explodeX * xsq / radiusX;
						double dlimity = this.explodeY * ysq / radiusY;
						double dlimit = dlimitx * dlimitx + dlimity * dlimity;

						if (dsq > dlimit)
						{
							distance = 0;
						}
						else
						{
							distance = Math.Sqrt(dlimit) - Math.Sqrt(dsq);
						}
					}
					else	// Outside the error of angle test.
					{
						double dist = Math.Sqrt(dsq) - Math.Sqrt(fsq);

						if (dist < distance)
						{
							distance = dist;
						}
					}
				}
				else	// Outside the error of angle test.
				{
					start *= DegreesToRadians;
					end *= DegreesToRadians;

                  start = this.AdjustAngle(start);
                  end = this.AdjustAngle(end);

					double startLineX = sliceRect.X + radiusX * Math.Cos(start);
					double startLineY = sliceRect.Y + radiusY * Math.Sin(start);

					double endLineX = sliceRect.X + radiusX * Math.Cos(end);
					double endLineY = sliceRect.Y + radiusY * Math.Sin(end);

					double tempDist = base.DistanceToSegment(sliceRect.X, sliceRect.Y, startLineX, startLineY, px, py);
					if (tempDist < distance)
					{
						distance = tempDist;
					}

					tempDist = base.DistanceToSegment(sliceRect.X, sliceRect.Y, endLineX, endLineY, px, py);
					if (tempDist < distance)
					{
						distance = tempDist;
					}
				}
			}

			return distance;
		}
		#endregion
        
        #region Explode Pie Slices in 3D

        //This method is used for exploding pie slices in 3D space
        internal void SetPolys(int sIndex, PointOutlineList polySet)
		{
			// polys is indexed by pie, sized by pointCount, despite the parameter name; indices at
			// or beyond pointCount are ignored.
			if (this.polys == null)
				this.polys = new PointOutlineList[pointCount];

			if (sIndex < pointCount)
				this.polys[sIndex] = polySet;
		}

		/// <summary>
		/// Rebuilds polyList from every non-null outline set and returns its count, or 0 when
		/// SetPolys was never called. It must run before get3DPolyDataIndex and get3DPoly, which
		/// only read polyList.
		/// </summary>
		public virtual int get3DPolyCount()
		{
			// checking if any slice is exploded
			if (polys != null)
			{	
				if (polyList == null)
					polyList = new PointOutlineList();
				else
					polyList.Clear();
				
				for (int i = 0 ; i < polys.Length; i++)
				{
					if (polys[i] != null)
						polyList.AddRange(polys[i].ToArray(typeof(PointOutline)));
				}

				return polyList.Count;
			}

			return 0;
		}

		public virtual Point get3DPolyDataIndex(int i)
		{
			// No polyList or an out-of-range index gives Point.Empty.
			if (polyList != null && i >= 0 && i < polyList.Count) 
			{
				return polyList.OutlineAt(i).GetDataIndex();
			}

			return Point.Empty;
   		}

		public virtual System.Drawing.PointF[] get3DPoly(int i)
		{
			// No polyList or an out-of-range index gives null.
			if (polyList != null && i >= 0 && i < polyList.Count)
			{
				return polyList.OutlineAt(i).GetOutline();
			}
			return null;
		}
		#endregion
	}
}
