namespace C1.Win.C1Chart
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// The visible sides of a 3D pie slice below its top (an ellipse slice): the cut faces that
	/// turn towards the viewer, the front part of the outer rim and, for a doughnut, the back
	/// part of the inner rim, each going down by the pie's depth. Sorted by how far in front the
	/// slice lies.
	/// </summary>
	internal class SliceShadow : PointOutline, IComparable
	{
		private Brush fill;
		private Pen border;
		private ArrayList faces = new ArrayList();
		private float order;

		/// <summary>
		/// The sides of the slice of the ellipse top from start sweeping sweep degrees (both in
		/// GDI+ angles on the ellipse, sweep positive), holeSize the doughnut hole in percent of
		/// the diameter.
		/// </summary>
		internal SliceShadow(int seriesIndex, int pointIndex, RectangleF top, float start, float sweep, float depth, int holeSize, Brush fill, Pen border)
			: base(seriesIndex, pointIndex)
		{
			this.fill = fill;
			this.border = border;
			RectangleF inner = RectangleF.Empty;
			if (holeSize > 0)
				inner = RectangleF.Inflate(top, -top.Width * 0.005f * (100 - holeSize), -top.Height * 0.005f * (100 - holeSize));
			float a1 = start % 360;
			if (a1 < 0)
				a1 += 360;
			float a2 = a1 + sweep;

			// the back of the inner rim is seen through the hole
			if (holeSize > 0)
			{
				AddRim(inner, a1, a2, 180, 360, depth);
				AddRim(inner, a1, a2, 540, 720, depth);
			}
			// a cut face turns to the viewer when its outward side points down the screen
			if (sweep < 360)
			{
				if (Math.Cos(a1 * Math.PI / 180) < 0)
					AddWall(top, inner, a1, depth);
				if (Math.Cos(a2 * Math.PI / 180) > 0)
					AddWall(top, inner, a2, depth);
			}
			AddRim(top, a1, a2, 0, 180, depth);
			AddRim(top, a1, a2, 360, 540, depth);

			double mid = (a1 + sweep / 2) * Math.PI / 180;
			order = (float)(top.Y + top.Height / 2 + top.Height / 2 * Math.Sin(mid));
			outline = Hull();
		}

		/// <summary>
		/// The brush the sides are filled with: the slice's fill.
		/// </summary>
		internal Brush Fill
		{
			get { return fill; }
		}

		/// <summary>
		/// Fills and outlines the sides.
		/// </summary>
		internal void Draw(Graphics g)
		{
			foreach (PointF[] face in faces)
			{
				if (fill != null)
					g.FillPolygon(fill, face);
				if (border != null)
					g.DrawPolygon(border, face);
			}
		}

		/// <summary>
		/// The sides as one new path, owned by the caller; null when no side is visible.
		/// </summary>
		internal GraphicsPath GetPath()
		{
			if (faces.Count == 0)
				return null;
			GraphicsPath path = new GraphicsPath(FillMode.Winding);
			foreach (PointF[] face in faces)
			{
				// all faces turned the same way, so that winding fills their union
				PointF[] p = (PointF[])face.Clone();
				if (SignedArea(p) < 0)
					Array.Reverse(p);
				path.AddPolygon(p);
			}
			return path;
		}

		/// <summary>
		/// Lets go of the brush and pen after drawing; the outline stays for hit tests.
		/// </summary>
		internal void Release()
		{
			fill = null;
			border = null;
		}

		int IComparable.CompareTo(object other)
		{
			return order.CompareTo(((SliceShadow)other).order);
		}

		/// <summary>
		/// Adds the band of the ellipse's rim over the part of the angles a1 to a2 inside from
		/// to to (degrees, a1 in 0 to 360), going down by depth.
		/// </summary>
		private void AddRim(RectangleF r, float a1, float a2, float from, float to, float depth)
		{
			float t1 = Math.Max(a1, from);
			float t2 = Math.Min(a2, to);
			if (t2 <= t1)
				return;
			int steps = Math.Max(2, (int)Math.Ceiling((t2 - t1) / 4));
			PointF[] face = new PointF[2 * (steps + 1)];
			for (int i = 0; i <= steps; i++)
			{
				PointF p = EllipsePoint(r, t1 + (t2 - t1) * i / steps);
				face[i] = p;
				face[face.Length - 1 - i] = new PointF(p.X, p.Y + depth);
			}
			faces.Add(face);
		}

		/// <summary>
		/// Adds the cut face at the angle, from the centre (or the hole's rim) to the outer rim.
		/// </summary>
		private void AddWall(RectangleF top, RectangleF inner, float angle, float depth)
		{
			PointF p1 = inner.IsEmpty ? new PointF(top.X + top.Width / 2, top.Y + top.Height / 2) : EllipsePoint(inner, angle);
			PointF p2 = EllipsePoint(top, angle);
			faces.Add(new PointF[] { p1, p2, new PointF(p2.X, p2.Y + depth), new PointF(p1.X, p1.Y + depth) });
		}

		/// <summary>
		/// The point where the ray at the angle (degrees, as GDI+ measures arcs) from the centre
		/// meets the ellipse.
		/// </summary>
		private static PointF EllipsePoint(RectangleF r, float angle)
		{
			double t = angle * Math.PI / 180;
			double a = r.Width / 2;
			double b = r.Height / 2;
			double cos = Math.Cos(t);
			double sin = Math.Sin(t);
			double d = Math.Sqrt(b * b * cos * cos + a * a * sin * sin);
			double radius = d > 0 ? a * b / d : 0;
			return new PointF((float)(r.X + a + radius * cos), (float)(r.Y + b + radius * sin));
		}

		private static float SignedArea(PointF[] p)
		{
			float area = 0;
			for (int i = 0; i < p.Length; i++)
			{
				PointF q = p[(i + 1) % p.Length];
				area += p[i].X * q.Y - q.X * p[i].Y;
			}
			return area / 2;
		}

		private static float Cross(PointF o, PointF a, PointF b)
		{
			return (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X);
		}

		/// <summary>
		/// Orders points by X, then by Y.
		/// </summary>
		private class PointComparer : IComparer
		{
			public int Compare(object a, object b)
			{
				PointF p = (PointF)a;
				PointF q = (PointF)b;
				return p.X != q.X ? p.X.CompareTo(q.X) : p.Y.CompareTo(q.Y);
			}
		}

		/// <summary>
		/// The convex hull of the faces' corners (monotone chain), the outline hit tests use;
		/// null without faces.
		/// </summary>
		private PointF[] Hull()
		{
			ArrayList points = new ArrayList();
			foreach (PointF[] face in faces)
				points.AddRange(face);
			if (points.Count < 3)
				return null;
			points.Sort(new PointComparer());
			PointF[] hull = new PointF[2 * points.Count];
			int k = 0;
			for (int i = 0; i < points.Count; i++)
			{
				while (k >= 2 && Cross(hull[k - 2], hull[k - 1], (PointF)points[i]) <= 0)
					k--;
				hull[k++] = (PointF)points[i];
			}
			for (int i = points.Count - 2, lower = k + 1; i >= 0; i--)
			{
				while (k >= lower && Cross(hull[k - 2], hull[k - 1], (PointF)points[i]) <= 0)
					k--;
				hull[k++] = (PointF)points[i];
			}
			PointF[] result = new PointF[Math.Max(k - 1, 0)];
			Array.Copy(hull, result, result.Length);
			return result;
		}
	}
}
