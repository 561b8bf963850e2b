using System;
using C1.Win.C1Chart;

/// <summary>
/// Counts the values of a histogram series per interval and gives the extremes, the outline
/// points and the fitted normal curve of the result.
/// </summary>
internal class HistogramCalculator
{
	/// <summary>
	/// The interval edges in ascending order; interval i runs from bounds[i] to bounds[i + 1].
	/// </summary>
	private double[] bounds;
	/// <summary>
	/// The count of each interval, or its normalised height when a normalisation interval is set.
	/// </summary>
	private double[] counts;
	private double normalization;
	private int total;
	private double mean;
	private double stdDev;

	/// <summary>
	/// Equal intervals: count intervals of the given width from start on.
	/// </summary>
	internal HistogramCalculator(double[] values, double start, double width, int count, double normalization)
	{
		if (count < 1)
			count = 1;
		double[] edges = new double[count + 1];
		for (int i = 0; i <= count; i++)
			edges[i] = start + i * width;
		Init(values, edges, normalization);
	}

	/// <summary>
	/// Intervals between the given boundaries (the series X values); non-finite boundaries are
	/// dropped and the rest sorted.
	/// </summary>
	internal HistogramCalculator(double[] values, double[] boundaries, double normalization)
	{
		int n = 0;
		double[] edges = new double[boundaries == null ? 0 : boundaries.Length];
		for (int i = 0; i < edges.Length; i++)
		{
			if (!double.IsNaN(boundaries[i]) && !double.IsInfinity(boundaries[i]))
				edges[n++] = boundaries[i];
		}
		Array.Resize(ref edges, n);
		Array.Sort(edges);
		Init(values, edges, normalization);
	}

	/// <summary>
	/// A value v falls into interval i when bounds[i] &lt;= v &lt; bounds[i + 1]; the last interval
	/// also takes its upper edge. Values outside all intervals, NaN and infinities are not
	/// counted. A normalization above zero turns each count into count / (total * interval width)
	/// * normalization, so intervals of any width compare by density.
	/// </summary>
	private void Init(double[] values, double[] edges, double normalization)
	{
		bounds = edges;
		this.normalization = normalization;
		int intervals = Math.Max(bounds.Length - 1, 0);
		counts = new double[intervals];
		double sum = 0, sum2 = 0;
		if (values != null && intervals > 0)
		{
			foreach (double v in values)
			{
				if (double.IsNaN(v) || double.IsInfinity(v) || v < bounds[0] || v > bounds[intervals])
					continue;
				int i = Array.BinarySearch(bounds, v);
				if (i < 0)
					i = ~i - 1;
				// An exact hit on an edge belongs to the interval above it, except the last edge.
				while (i < intervals - 1 && bounds[i + 1] <= v)
					i++;
				if (i >= intervals)
					i = intervals - 1;
				counts[i]++;
				total++;
				sum += v;
				sum2 += v * v;
			}
		}
		if (total > 0)
		{
			mean = sum / total;
			stdDev = Math.Sqrt(Math.Max(sum2 / total - mean * mean, 0));
		}
		if (normalization > 0 && total > 0)
		{
			for (int i = 0; i < intervals; i++)
			{
				double width = bounds[i + 1] - bounds[i];
				counts[i] = (width > 0) ? counts[i] / (total * width) * normalization : 0;
			}
		}
	}

	/// <summary>
	/// The lowest height of the bars, which stand on zero.
	/// </summary>
	internal double GetMinY()
	{
		return 0;
	}

	/// <summary>
	/// The highest height of the bars.
	/// </summary>
	internal double GetMaxY()
	{
		double max = 0;
		foreach (double v in counts)
			max = Math.Max(max, v);
		return max;
	}

	/// <summary>
	/// The upper edge of the last interval.
	/// </summary>
	internal double GetMaxX()
	{
		return (bounds.Length > 0) ? bounds[bounds.Length - 1] : 0;
	}

	/// <summary>
	/// The lower edge of the first interval.
	/// </summary>
	internal double GetMinX()
	{
		return (bounds.Length > 0) ? bounds[0] : 0;
	}

	/// <summary>
	/// The histogram as points: one at each lower interval edge with that interval's height, and
	/// a last one at the upper edge of the last interval with height zero.
	/// </summary>
	internal DataPoint[] GetPoints()
	{
		DataPoint[] points = new DataPoint[bounds.Length];
		for (int i = 0; i < bounds.Length; i++)
			points[i] = new DataPoint(bounds[i], (i < counts.Length) ? counts[i] : 0);
		return points;
	}

	/// <summary>
	/// The height the bars would have at x if the counted values were normally distributed with
	/// their own mean and standard deviation; NaN when there is no spread.
	/// </summary>
	internal double GetNormalY(double x)
	{
		if (total == 0 || stdDev <= 0 || counts.Length == 0)
			return double.NaN;
		double z = (x - mean) / stdDev;
		double density = Math.Exp(-0.5 * z * z) / (stdDev * Math.Sqrt(2 * Math.PI));
		if (normalization > 0)
			return density * normalization;
		double width = (bounds[bounds.Length - 1] - bounds[0]) / counts.Length;
		return density * total * width;
	}
}
