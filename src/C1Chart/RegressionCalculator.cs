namespace C1.Win.C1Chart
{
	using System;

	/// <summary>
	/// Fits a regression curve to x/y data by least squares and evaluates it. The kinds share
	/// their numeric values with TrendLineTypeEnum. The result is kept until a setting changes
	/// or Clear is called.
	/// </summary>
	internal class RegressionCalculator
	{
		private RegressionKind kind = RegressionKind.Polynom;
		private int numTerms = 2;
		private bool useYIntercept;
		private double yIntercept;
		/// <summary>
		/// The fitted coefficients in the order of TrendLine's formula text; null until a
		/// calculation succeeds.
		/// </summary>
		private double[] coefficients;

		internal void SetType(RegressionKind value)
		{
			if (kind != value)
			{
				kind = value;
				Clear();
			}
		}

		internal void SetNumTerms(int value)
		{
			if (numTerms != value)
			{
				numTerms = value;
				Clear();
			}
		}

		internal bool GetUseYIntercept()
		{
			return useYIntercept;
		}

		internal void SetUseYIntercept(bool value)
		{
			if (useYIntercept != value)
			{
				useYIntercept = value;
				Clear();
			}
		}

		internal double GetYIntercept()
		{
			return yIntercept;
		}

		/// <summary>
		/// The intercept only changes the result while it is in use, so otherwise the fit is kept.
		/// </summary>
		internal void SetYIntercept(double value)
		{
			if (yIntercept != value)
			{
				yIntercept = value;
				if (useYIntercept)
					Clear();
			}
		}

		internal void Clear()
		{
			coefficients = null;
		}

		internal bool IsCalculated()
		{
			return coefficients != null;
		}

		internal double[] GetCoefficients()
		{
			return coefficients;
		}

		/// <summary>
		/// The intercept is fixed only for polynomials, which have a constant term to fix.
		/// </summary>
		private bool FixesIntercept()
		{
			return useYIntercept && kind == RegressionKind.Polynom;
		}

		/// <summary>
		/// The value of basis function j at x. Polynomials use x^j. Fourier series use 1, cos(x),
		/// sin(x), cos(2x), sin(2x), ... as TrendLine's formula text names them. The other kinds
		/// are fitted as straight lines in ln(x) or x.
		/// </summary>
		private double Basis(int j, double x)
		{
			switch (kind)
			{
				case RegressionKind.Fourier:
					if (j == 0)
						return 1;
					int k = (j + 1) / 2;
					return (j % 2 == 1) ? Math.Cos(k * x) : Math.Sin(k * x);
				case RegressionKind.Logarithmic:
				case RegressionKind.Power:
					return (j == 0) ? 1 : Math.Log(x);
				case RegressionKind.Exponent:
					return (j == 0) ? 1 : x;
				default:
					return Math.Pow(x, j);
			}
		}

		/// <summary>
		/// Fits the data; returns false when there are too few usable points or the fit is
		/// degenerate. Exponent and power curves skip points with y &lt;= 0, logarithmic and power
		/// curves points with x &lt;= 0, since they are fitted on logarithms. The statistics, when
		/// given, are filled from the distances of the data to the fitted curve.
		/// </summary>
		internal bool Calc(double[] x, double[] y, RegressionStatistics stats)
		{
			Clear();
			bool logY = kind == RegressionKind.Exponent || kind == RegressionKind.Power;
			bool logX = kind == RegressionKind.Logarithmic || kind == RegressionKind.Power;
			int terms = (kind == RegressionKind.Polynom || kind == RegressionKind.Fourier) ? numTerms : 2;
			int first = FixesIntercept() ? 1 : 0;
			int m = terms - first;
			if (m < 1)
				return false;

			int n = Math.Min(x.Length, y.Length);
			double[] px = new double[n];
			double[] py = new double[n];
			int count = 0;
			for (int i = 0; i < n; i++)
			{
				if ((logY && y[i] <= 0) || (logX && x[i] <= 0))
					continue;
				px[count] = x[i];
				py[count] = y[i];
				count++;
			}
			if (count < m)
				return false;

			double[,] a = new double[count, m];
			double[] b = new double[count];
			for (int i = 0; i < count; i++)
			{
				for (int j = 0; j < m; j++)
					a[i, j] = Basis(j + first, px[i]);
				b[i] = logY ? Math.Log(py[i]) : py[i];
				if (first == 1)
					b[i] -= yIntercept;
			}
			double[] solution = LeastSquares(a, b, count, m);
			if (solution == null)
				return false;

			double[] coefs = new double[terms];
			if (first == 1)
				coefs[0] = yIntercept;
			Array.Copy(solution, 0, coefs, first, m);
			switch (kind)
			{
				case RegressionKind.Exponent:
				case RegressionKind.Power:
					// ln y = ln c0 + c1 * (x or ln x)
					coefs[0] = Math.Exp(coefs[0]);
					break;
				case RegressionKind.Logarithmic:
					// y = a + b ln x = b ln(exp(a / b) x), the form c0 * ln(c1 * x).
					if (coefs[1] == 0)
						return false;
					coefs = new double[] { coefs[1], Math.Exp(coefs[0] / coefs[1]) };
					break;
			}
			coefficients = coefs;

			if (stats != null)
				FillStatistics(stats, px, py, count, m);
			return true;
		}

		private void FillStatistics(RegressionStatistics stats, double[] x, double[] y, int count, int fitted)
		{
			double mean = 0;
			for (int i = 0; i < count; i++)
				mean += y[i];
			mean /= count;
			double sse = 0, ssr = 0, sst = 0;
			for (int i = 0; i < count; i++)
			{
				double f = Func(x[i]);
				sse += (y[i] - f) * (y[i] - f);
				ssr += (f - mean) * (f - mean);
				sst += (y[i] - mean) * (y[i] - mean);
			}
			stats.Sse = sse;
			stats.Ssr = ssr;
			stats.Rsq = (sst > 0) ? 1 - sse / sst : 1;
			stats.DF = count - fitted;
			stats.Se = (stats.DF > 0) ? Math.Sqrt(sse / stats.DF) : 0;
			stats.FValue = (stats.DF > 0 && fitted > 1 && sse > 0) ? (ssr / (fitted - 1)) / (sse / stats.DF) : 0;
		}

		/// <summary>
		/// Solves min |a c - b| by Householder QR; returns null when a column is (nearly)
		/// dependent on the others.
		/// </summary>
		private static double[] LeastSquares(double[,] a, double[] b, int rows, int cols)
		{
			double[] diag = new double[cols];
			for (int k = 0; k < cols; k++)
			{
				double norm = 0, colMax = 0;
				for (int i = k; i < rows; i++)
					norm += a[i, k] * a[i, k];
				for (int i = 0; i < rows; i++)
					colMax = Math.Max(colMax, Math.Abs(a[i, k]));
				norm = Math.Sqrt(norm);
				if (norm <= 1e-12 * colMax || norm == 0)
					return null;
				double alpha = (a[k, k] > 0) ? -norm : norm;
				// v = column k below the diagonal minus alpha * e_k, stored in place.
				a[k, k] -= alpha;
				double vv = 0;
				for (int i = k; i < rows; i++)
					vv += a[i, k] * a[i, k];
				for (int j = k + 1; j < cols; j++)
				{
					double s = 0;
					for (int i = k; i < rows; i++)
						s += a[i, k] * a[i, j];
					s = 2 * s / vv;
					for (int i = k; i < rows; i++)
						a[i, j] -= s * a[i, k];
				}
				double t = 0;
				for (int i = k; i < rows; i++)
					t += a[i, k] * b[i];
				t = 2 * t / vv;
				for (int i = k; i < rows; i++)
					b[i] -= t * a[i, k];
				diag[k] = alpha;
			}
			double[] c = new double[cols];
			for (int k = cols - 1; k >= 0; k--)
			{
				double s = b[k];
				for (int j = k + 1; j < cols; j++)
					s -= a[k, j] * c[j];
				c[k] = s / diag[k];
			}
			return c;
		}

		/// <summary>
		/// The fitted curve at x; NaN before a successful calculation.
		/// </summary>
		internal double Func(double x)
		{
			double[] c = coefficients;
			if (c == null)
				return double.NaN;
			switch (kind)
			{
				case RegressionKind.Exponent:
					return c[0] * Math.Exp(c[1] * x);
				case RegressionKind.Logarithmic:
					return c[0] * Math.Log(c[1] * x);
				case RegressionKind.Power:
					return c[0] * Math.Pow(x, c[1]);
				case RegressionKind.Fourier:
					double f = 0;
					for (int j = 0; j < c.Length; j++)
						f += c[j] * Basis(j, x);
					return f;
				default:
					// Horner's rule over c0 + c1 x + c2 x^2 + ...
					double p = 0;
					for (int j = c.Length - 1; j >= 0; j--)
						p = p * x + c[j];
					return p;
			}
		}

		/// <summary>
		/// The curve kinds fitted by least squares. TrendLine casts TrendLineTypeEnum to this
		/// enum, so each kind keeps the value of the TrendLineTypeEnum member of the same name.
		/// </summary>
		internal enum RegressionKind
		{
			/// <summary>y = c0 + c1 x + c2 x^2 + ...</summary>
			Polynom = 0,
			/// <summary>y = c0 exp(c1 x)</summary>
			Exponent = 1,
			/// <summary>y = c0 ln(c1 x)</summary>
			Logarithmic = 2,
			/// <summary>y = c0 x^c1</summary>
			Power = 3,
			/// <summary>y = c0 + c1 cos(x) + c2 sin(x) + c3 cos(2x) + ...</summary>
			Fourier = 4
		}
	}
}
