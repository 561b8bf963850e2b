using System;
using System.Drawing;
using System.Collections;
using C1.Util.Localization;

namespace C1.Win.C1Chart {
	#region internal helper classes

	/// <summary>
	/// Turns a coordinate match from the group into a hit decision per chart type; types not listed
	/// in a switch never count as hit.
	/// </summary>
	internal class ChartHitTester {
		/// <summary>
		///		Helper function to identify a data point clicked.
		/// </summary>
		/// <param name="group"><see cref="ChartGroup"/> object.</param>
		/// <param name="x">X screen coordinate.</param>
		/// <param name="y">Y screen coordinate.</param>
		/// <param name="sers">Data series index.</param>
		/// <param name="point">Data point index.</param>
		/// <returns>Returns true if the passed coordinates correspond the given point; otherwise returns false.</returns>
		public static bool HitTestPoint( ChartGroup group, int x, int y, ref int sers, ref int point ) {
			// Receives the distance in pixels reported by the group lookup; zero means the point
			// lies inside the element.
			int delta = -1;

			if( group.CoordToDataIndex( x, y, CoordinateFocusEnum.XandYCoord,
				ref sers, ref point, ref delta ) ) {
				C1.Util.VisualEffects.EffectsEngine sze = group._chart.SmartPainterEngine;
				switch( group.ChartType ) {
					case Chart2DTypeEnum.XYPlot:
					case Chart2DTypeEnum.Polar:
					case Chart2DTypeEnum.Radar:
					case Chart2DTypeEnum.Step:
						ChartDataSeries series = group.ChartData[sers];
						// Scattered and line types accept a click within the symbol size, scaled
						// by the painter engine.
						return delta <= sze.ToPixels( (float)series.SymbolStyle.Size );
					case Chart2DTypeEnum.Pie:
					case Chart2DTypeEnum.Bar:
					case Chart2DTypeEnum.Gantt:
						return (delta == 0);
					case Chart2DTypeEnum.Bubble:
						Rectangle bounds = group.DataIndexToRect( sers, point );
						// Bubbles without a known rectangle fall back to the exact-hit distance.
						if( bounds.IsEmpty )
							return (delta == 0);
						return bounds.Contains( x, y );
					case Chart2DTypeEnum.Candle:
						series = group.ChartData[sers];
						// Candle and HiLo types accept within half the symbol width or line
						// thickness, with no engine scaling.
						return delta <= series.SymbolStyle.Size / 2;
					case Chart2DTypeEnum.HiLo:
					case Chart2DTypeEnum.HiLoOpenClose:
						series = group.ChartData[sers];
						return delta <= series.LineStyle.Thickness / 2;
				}
			}
			return false;
		}

		/// <summary>
		///		Helper function to identify a data series clicked.
		/// </summary>
		/// <param name="group"><see cref="ChartGroup"/> object.</param>
		/// <param name="x">X screen coordinate</param>
		/// <param name="y">Y screen coordinate</param>
		/// <param name="sers">Data series index.</param>
		/// <returns>Returns true if the passed coordinates correspond the given series; otherwise returns false.</returns>
		public static bool HitTestSeries( ChartGroup group, int x, int y, ref int sers ) {
			int delta = -1;

			if( group.CoordToSeriesIndex( x, y,
				PlotElementEnum.Series, ref sers, ref delta ) ) {
				C1.Util.VisualEffects.EffectsEngine sze = group._chart.SmartPainterEngine;
				Chart2DTypeEnum chartType = group.ChartType;
				switch( chartType ) {
					case Chart2DTypeEnum.XYPlot:
					case Chart2DTypeEnum.Polar:
					case Chart2DTypeEnum.Radar:
					case Chart2DTypeEnum.Step:
						{
							ChartDataSeries series = group.ChartData[sers];
							// Two extra pixels beyond the scaled thickness make thin lines easier
							// to pick.
							return delta <= sze.ToPixels( (float)series.LineStyle.Thickness ) + 2;
						}
					case Chart2DTypeEnum.Pie:
					case Chart2DTypeEnum.Bar:
					case Chart2DTypeEnum.Bubble:
					case Chart2DTypeEnum.HiLo:
					case Chart2DTypeEnum.HiLoOpenClose:
					case Chart2DTypeEnum.Candle:
					case Chart2DTypeEnum.Gantt:
						return (delta == 0);
				}
			}
			return false;
		}

		/// <summary>
		///		Helper function to identify a data series clicked.
		///		Also can identify a given data serie point.
		/// </summary>
		/// <param name="group"><see cref="ChartGroup"/> object.</param>
		/// <param name="x">X screen coordinate</param>
		/// <param name="y">Y screen coordinate</param>
		/// <param name="margin">Margin of the point/series to accept. Measured in pixels.</param>
		/// <param name="sers">Data series index.</param>
		/// <returns>Returns true if the passed coordinates correspond the given point or series; otherwise returns false.</returns>
		public static bool HitTestLine( ChartGroup group,
											int x, int y,
											int margin,
											ref int sers ) {
			int delta = -1;
			PlotElementEnum pel = PlotElementEnum.Point;
			// Line-like charts are matched against whole series segments; the rest against
			// individual points.
			if( group.ChartType == default(Chart2DTypeEnum) ||
				group.ChartType == Chart2DTypeEnum.Step ||
				group.ChartType == Chart2DTypeEnum.Polar ||
				group.ChartType == Chart2DTypeEnum.Radar
				) {
				pel = PlotElementEnum.Series;
			}

			if( group.CoordToSeriesIndex( x, y, pel, ref sers, ref delta ) ) {
				Chart2DTypeEnum chartType = group.ChartType;
				switch( chartType ) {
					case Chart2DTypeEnum.XYPlot:
					case Chart2DTypeEnum.Polar:
					case Chart2DTypeEnum.Radar:
					case Chart2DTypeEnum.Step:
						{
							ChartDataSeries series = group.ChartData[sers];
							return delta <= series.LineStyle.Thickness + margin;
						}
					case Chart2DTypeEnum.Pie:
					case Chart2DTypeEnum.Bar:
					case Chart2DTypeEnum.Gantt:
						return (delta == 0);
					case Chart2DTypeEnum.Area:
					case Chart2DTypeEnum.Bubble:
					case Chart2DTypeEnum.HiLo:
					case Chart2DTypeEnum.HiLoOpenClose:
					case Chart2DTypeEnum.Candle:
						// For these types the caller's margin alone is the tolerance.
						return (delta <= margin);
				}
			}
			return false;
		}
	}
	#endregion

	#region NamedFormatter
	internal class NamedFormatter {
		public NamedFormatter() { }

		internal object this[ string index ] {
			get {
				return m_parameters[ index ];
			}
			set {
				m_parameters[ index ] = value;
			}
		}

		internal void Clear() {
			m_parameters.Clear();
		}

		internal string FormatTemplate( string s0 ) {
			string s = s0;
			int count = 0;
			// First pass counts the keys present so the argument array has exactly that size.
			foreach( string key in m_parameters.Keys ) {
				if( s.IndexOf( key ) != -1 ) count++;
			}
			if( count > 0 ) {
				object[] p = (object[])Array.CreateInstance( typeof( object ), count );
				count = 0;
				foreach( string key in m_parameters.Keys ) {
					if( s.IndexOf( key ) != -1 ) {
						p[ count ] = m_parameters[ key ];
						// Each key is replaced by its slot number, so a key must already carry its
						// braces for a format item to result, e.g. "{V}" becomes "{0}". Keys are
						// found by plain substring search, so one key inside another can be
						// replaced wrongly.
						s = s.Replace( key, count.ToString() );
						count++;
					}
				}
				// A template that is not a valid format string is returned with keys replaced by
				// numbers but not formatted.
				try {
					s = string.Format( s, p );
				} catch {
				}
			}
			return s;
		}

		private Hashtable m_parameters = new Hashtable();
	}
	#endregion

	#region ShowTooltipEventArgs
	public class ShowTooltipEventArgs : EventArgs {
		#region Constructors
		internal ShowTooltipEventArgs( string tooltipText ) {
			this._tooltipText = tooltipText;
		}
		internal ShowTooltipEventArgs(
			string tooltipText,
			int groupIndex,
			int seriesIndex,
			int pointIndex
			) {
			this._tooltipText = tooltipText;
			this._groupIndex = groupIndex;
			this._seriesIndex = seriesIndex;
			this._pointIndex = pointIndex;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the tooltip text.
		/// </summary>
		[LocalizationText("Gets or sets the tooltip text.")]
		public string TooltipText {
			get { return this._tooltipText; }
			set { this._tooltipText = value; }
		}

		/// <summary>
		/// Gets the chart group index.
		/// </summary>
		[LocalizationText("Gets the chart group index.")]
		public int GroupIndex {
			get { return this._groupIndex; }
		}

		/// <summary>
		///		Gets the data series index.
		/// </summary>
		[LocalizationText("Gets the data series index.")]
		public int SeriesIndex {
			get { return this._seriesIndex; }
		}

		/// <summary>
		///		Gets the data point index.
		/// </summary>
		[LocalizationText("Gets the data point index.")]
		public int PointIndex {
			get { return this._pointIndex; }
		}

		#endregion

		#region Fields
		private string _tooltipText = "";
		/// <summary>
		/// Minus one marks an index that was not supplied, as with the text-only constructor.
		/// </summary>
		private int _groupIndex = -1;
		private int _seriesIndex = -1;
		private int _pointIndex = -1;
		#endregion
	}
	#endregion
}
