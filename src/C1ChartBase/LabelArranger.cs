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
	/// Arranges labels around their anchors: each label takes one of the places at the eight
	/// compass points around its anchor, at most its Epsilon away, so that it overlaps the other
	/// labels, the obstacles and (when asked) the data points as little as possible and stays
	/// inside the plot rectangle; a label still overlapping a label or an obstacle at the end is
	/// rejected.
	/// </summary>
	internal class LabelArranger
	{
		// Cost of a data point under a label, in square pixels of overlap.
		private const int PointCost = 25;

		private ArrangedLabel[] m_labels;
		private Rectangle[] m_obstacles = new Rectangle[0];
		private Point[] m_points = new Point[0];
		private Rectangle m_rect = Rectangle.Empty;
		private int m_maxIterations = 500;

		/// <summary>
		/// An arranger for the given labels.
		/// </summary>
		internal LabelArranger(ArrangedLabel[] p0)
		{
			m_labels = p0;
		}

		/// <summary>
		/// Takes the settings of the arrangement: the number of label moves tried at most.
		/// </summary>
		internal void Arrange(AutoLabelArrangement p0)
		{
			m_maxIterations = p0.MaxIterations;
		}

		/// <summary>
		/// Sets the data points the labels keep clear of; null means none.
		/// </summary>
		internal void calcOverlapPoints(Point[] p0)
		{
			m_points = p0 == null ? new Point[0] : p0;
		}

		/// <summary>
		/// Sets the rectangles the labels must not overlap.
		/// </summary>
		internal void SetObstacles(Rectangle[] p0)
		{
			m_obstacles = p0;
		}

		/// <summary>
		/// Sets the rectangle the labels stay inside.
		/// </summary>
		internal void SetRect(Rectangle p0)
		{
			m_rect = p0;
		}

		internal ArrangedLabel[] GetOutputArray()
		{
			return m_labels;
		}

		/// <summary>
		/// Runs the arrangement: every label first takes its cheapest place in turn, then labels
		/// that still overlap move to their cheapest place until no move helps or MaxIterations
		/// moves were tried; last, the labels left overlapping an earlier label or an obstacle
		/// are rejected.
		/// </summary>
		internal void ExecuteLayout()
		{
			int n = m_labels.Length;
			Rectangle[][] candidates = new Rectangle[n][];
			int[] choice = new int[n];
			for (int i = 0; i < n; i++)
			{
				candidates[i] = GetCandidates(m_labels[i]);
				choice[i] = -1;
			}

			for (int i = 0; i < n; i++)
				choice[i] = Cheapest(i, candidates, choice);

			int iterations = 0;
			bool moved = true;
			while (moved && iterations < m_maxIterations)
			{
				moved = false;
				for (int i = 0; i < n && iterations < m_maxIterations; i++)
				{
					if (Cost(i, candidates[i][choice[i]], candidates, choice) == 0)
						continue;
					iterations++;
					int best = Cheapest(i, candidates, choice);
					if (best != choice[i])
					{
						choice[i] = best;
						moved = true;
					}
				}
			}

			ArrayList kept = new ArrayList();
			for (int i = 0; i < n; i++)
			{
				Rectangle r = candidates[i][choice[i]];
				bool reject = Overlap(r, m_obstacles) > 0;
				foreach (Rectangle k in kept)
				{
					if (k.IntersectsWith(r))
						reject = true;
				}
				if (!reject)
					kept.Add(r);
				m_labels[i].SetResult(r, reject);
			}
		}

		/// <summary>
		/// The places of a label: north, east, south, west, then the four corners, with the
		/// label's own Compass swapped to the front, each at half its Epsilon and then at its full
		/// Epsilon from the anchor.
		/// </summary>
		private static Rectangle[] GetCandidates(ArrangedLabel label)
		{
			LabelCompassEnum[] compass = { LabelCompassEnum.North, LabelCompassEnum.East, LabelCompassEnum.South,
				LabelCompassEnum.West, LabelCompassEnum.NorthEast, LabelCompassEnum.SouthEast,
				LabelCompassEnum.SouthWest, LabelCompassEnum.NorthWest };
			compass[Array.IndexOf(compass, label.Compass)] = compass[0];
			compass[0] = label.Compass;
			int eps = Math.Max(0, label.Epsilon);
			int[] gaps = eps > 1 ? new int[] { eps / 2, eps } : new int[] { eps };
			Rectangle anchor = label.GetAtt2();
			Point center = new Point(anchor.X + anchor.Width / 2, anchor.Y + anchor.Height / 2);
			Size size = label.GetSize();

			Rectangle[] result = new Rectangle[compass.Length * gaps.Length];
			int k = 0;
			foreach (int gap in gaps)
			{
				foreach (LabelCompassEnum c in compass)
				{
					// The gap is counted from the anchor rectangle's sides.
					int dx = (c == LabelCompassEnum.East || c == LabelCompassEnum.NorthEast || c == LabelCompassEnum.SouthEast) ? anchor.Width / 2
						: (c == LabelCompassEnum.West || c == LabelCompassEnum.NorthWest || c == LabelCompassEnum.SouthWest) ? -anchor.Width / 2 : 0;
					int dy = (c == LabelCompassEnum.South || c == LabelCompassEnum.SouthEast || c == LabelCompassEnum.SouthWest) ? anchor.Height / 2
						: (c == LabelCompassEnum.North || c == LabelCompassEnum.NorthEast || c == LabelCompassEnum.NorthWest) ? -anchor.Height / 2 : 0;
					Point p = ChartLabel.PlaceAt(new Point(center.X + dx, center.Y + dy), size, c, gap);
					result[k++] = new Rectangle(p, size);
				}
			}
			return result;
		}

		/// <summary>
		/// The index of the cheapest place of label i with the other labels where they are (a
		/// label not placed yet, choice -1, does not count); the first of equal ones.
		/// </summary>
		private int Cheapest(int i, Rectangle[][] candidates, int[] choice)
		{
			int best = 0;
			long bestCost = long.MaxValue;
			for (int c = 0; c < candidates[i].Length; c++)
			{
				long cost = Cost(i, candidates[i][c], candidates, choice);
				if (cost < bestCost)
				{
					bestCost = cost;
					best = c;
				}
			}
			return best;
		}

		/// <summary>
		/// The cost of label i at r: the area it shares with the other placed labels and the
		/// obstacles, the data points it covers, and its area outside the plot rectangle.
		/// </summary>
		private long Cost(int i, Rectangle r, Rectangle[][] candidates, int[] choice)
		{
			long cost = Overlap(r, m_obstacles);
			for (int j = 0; j < choice.Length; j++)
			{
				if (j != i && choice[j] >= 0)
					cost += Area(Rectangle.Intersect(r, candidates[j][choice[j]]));
			}
			foreach (Point p in m_points)
			{
				if (r.Contains(p))
					cost += PointCost;
			}
			if (!m_rect.IsEmpty)
				cost += Area(r) - Area(Rectangle.Intersect(r, m_rect));
			return cost;
		}

		private static long Overlap(Rectangle r, Rectangle[] rects)
		{
			long area = 0;
			foreach (Rectangle o in rects)
				area += Area(Rectangle.Intersect(r, o));
			return area;
		}

		private static long Area(Rectangle r)
		{
			return (long)r.Width * r.Height;
		}
	}
}
