/*
 * Builds and draws the chart's data-series legend. SeriesInfoList flattens the chart groups into
 * one ordered list of LegendEntry records, covering data series, trend lines, functions and point
 * styles, each tagged with its group index, item index and a bounding rect that SetSeriesRect
 * fills in later. Labels are handed out either plain or in a "unique" form of label, NUL and hash
 * code, and GetObject splits such a string to find the entry again. DrawLegendImage uses that
 * lookup to draw a swatch that depends on the group's chart type, raising DrawDataSeries first so
 * a handler can supply a brush; entries that are not data series go to DrawOtherImage.
 * HitTestSeries and GetSeriesRect use the stored rects to map between pixel positions and group
 * and series indices.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1ChartBase;
using C1.Util;
using C1.Util.VisualEffects;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// A collection of ChartEntryLabels and display properties
	/// </summary>
	[TypeConverter(typeof(c1ChartTypeConverter))]
	internal class DataSeriesLegend: baseChartLegend
	{
        /// <summary>
        /// When true, SeriesInfoList walks the chart groups from last to first. The order of series
        /// inside a group is set separately by each group's LegendReversed.
        /// </summary>
        private bool m_reversed = false;

		/// <summary>
		/// Initializes an instance of ChartLegends
		/// </summary>
		/// <param name="chartStyle">parent style</param>
		/// <param name="owner">Chart Object of this Legend</param>
		public DataSeriesLegend(baseChartStyle chartStyle, C1Chart owner): base(chartStyle, owner)
		{
		}

		/// <summary>
		/// Gets the series information of the legend.
		/// </summary>
		/// <returns></returns>
		protected override  IChartSeriesInfo GetSeriesInfo()
		{
			// A new SeriesInfoList is built from the chart groups, using the current reversed
			// flag, only when the base returns null.
			IChartSeriesInfo info = base.GetSeriesInfo();
			if (info == null)
				info = new SeriesInfoList(((C1Chart)m_owner).ChartGroups.ChartGroupsCollection, m_reversed);

			return info;
		}

		private SeriesInfoList GetGroupSeriesInfo()
		{
			// The cast assumes the info is a SeriesInfoList; any other IChartSeriesInfo from the
			// base would raise InvalidCastException.
			return (SeriesInfoList)GetSeriesInfo();
		}

		private global::ChartElement GetObject(string label)
		{
			SeriesInfoList gsi = this.GetGroupSeriesInfo();
            // A label is either plain or in the unique form from GetLabelsUnique. For "Sales",
            // NUL, "42", the first entry labelled "Sales" whose hash code prints as "42" is
            // returned. A plain label matches the first entry with that text, so duplicate labels
            // resolve to the earliest entry in list order.
            string[] s = label.Split('\0');
            // search in SeriesInfo collection
            foreach (SeriesInfoList.LegendEntry data in gsi)
            {
                if (data.item.Label == s[0])
                {
                    // Se comproba tambien el hascode si es necesario
                    if (s.Length == 1 || (s.Length > 1 && s[1] == data.item.GetHashCode().ToString()))
                    {
						return data.item;
                    }
                }
            }
			// Null is returned when no entry matches, and callers must handle it.
			return null;
		}

		private global::ChartElement GetObject(string label, out int group, out int index)
		{
			// Uses the same matching as the overload above, and also reports where the matched
			// entry sits. For trend lines, functions and point styles, index is a position in
			// their own collection, not a series index.
			SeriesInfoList gsi = this.GetGroupSeriesInfo();

            string[] s = label.Split('\0');

            // search in SeriesInfo collection
		  
             foreach (SeriesInfoList.LegendEntry data in gsi)
            {
				if (data.item.Label == s[0])
				{
                    // Se comproba tambien el hascode si es necesario
					if (s.Length == 1 || (s.Length > 1 && s[1] == data.item.GetHashCode().ToString()))
					{
						group = data.groupIndex;
						index = data.itemIndex;
						return data.item;
					}
				}
            }

			// Both outputs are -1 when nothing matches, so the pair is only meaningful when the
			// return value is non-null.
			group = index = -1;
    		return null;
	    }

		/// <summary>
		/// Get the index in the indexes arrays of a point contained by the
		/// bounding rect of a series
		/// </summary>
		/// <param name="x">x coord</param>
		/// <param name="y">y coord</param>
		/// <param name="g">Group index</param>
		/// <param name="i">Series index</param>
		/// <returns>true if index found</returns>
		public bool HitTestSeries(int x, int y, ref int g, ref int i)
		{
			// Only data series entries count, so a point inside a trend line or point style swatch
			// reports nothing. Rects stay Rectangle.Empty until SetSeriesRect runs, and an empty
			// rect contains no point, so entries that have not been laid out never match.
			bool found = false;
			g = -1;
			i = -1;
            SeriesInfoList si = GetGroupSeriesInfo();
            foreach (SeriesInfoList.LegendEntry data in si)
            {
                if (data.rect.Contains(x, y) && (data.item is ChartDataSeries))
                {
                    g = data.groupIndex;
                    i = data.itemIndex;
                    found = true;
                    break;
                }
            }
			return found;
		}

		/// <summary>
		/// Gets the bounding rect of a series
		/// </summary>
		/// <param name="group">group index</param>
		/// <param name="index">series index</param>
		/// <returns>series bounding rect</returns>
		public Rectangle GetSeriesRect(int group, int index)
		{
			// Stays Rectangle.Empty when the pair is not found or the entry has not been laid out.
			Rectangle rect = Rectangle.Empty;
            SeriesInfoList si = GetGroupSeriesInfo();
            foreach (SeriesInfoList.LegendEntry data in si)
            {
                // The first entry with a matching pair wins. A trend line or point style entry
                // holds its own collection index as itemIndex, so only data series entries are
                // compared; when nothing matches, Rectangle.Empty is returned.
                if (data.groupIndex == group && data.itemIndex == index && (data.item is ChartDataSeries))
                {
                    rect = data.rect; ;
                    break;
                }
            }
			return rect;
		}

		/// <summary>
		/// Renders an entry label image. 
		/// </summary>
		/// <param name="g">Graphics where the image will be drawn</param>
		/// <param name="r">Bounding rectangle of the image</param>
		/// <param name="label">Series label</param>
		/// <param name="tag">Series tag</param>
		public override void DrawLegendImage(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle r, 
			string label,
			int tag)
		{
		    int group, index;
            // The label may be in either the plain or the unique form, since GetObject accepts
            // both.
            global::ChartElement o = this.GetObject(label, out group, out index);
            ChartDataSeries cd = o as ChartDataSeries;
		    
            // Trend lines, functions and point styles are drawn as simple swatches. A null object
            // from a failed lookup matches none of DrawOtherImage's type tests, so nothing is
            // drawn for it.
            if (cd == null)
            {
                this.DrawOtherImage(g, r, o);
                return;
            }
            
            // Records where this series' swatch was drawn on the series itself.
            cd.LabelBounds = r;
            C1.Util.VisualEffects.EffectsEngine spe = cd._group._chart.SmartPainterEngine;
            // With the effects engine enabled, most shapes below are painted through it instead of
            // plain GDI+ calls.
            bool smart = spe.Enabled;
            
            // Remaps the chart type to the swatch style it should use. A filled radar and an
            // XYPlot or Step group shown in a 3D view both get an area box, and a histogram always
            // does.
            Chart2DTypeEnum grpType = cd._group.ChartType;
            switch (grpType)
            {
                case Chart2DTypeEnum.Radar:
                    if (cd._group.Radar.Filled)
						grpType = Chart2DTypeEnum.Area;
                    break;

                case Chart2DTypeEnum.XYPlot:
                case Chart2DTypeEnum.Step:
                    if (cd._group.Is3DPlot && cd._group._chart._chartarea.GetPlotArea().view3D.Is3D)
                        grpType = Chart2DTypeEnum.Area;
                    break;

                case Chart2DTypeEnum.Histogram:
                    grpType = Chart2DTypeEnum.Area;
                    break;
            }            

            // Stays null for any chart type not listed below; in that case nothing is drawn and
            // the final brush disposal is skipped.
            DrawDataSeriesEventArgs e = null;
            switch (grpType)
            {
                case Chart2DTypeEnum.Polar:
                case Chart2DTypeEnum.Radar:
                case Chart2DTypeEnum.Bubble:
                case Chart2DTypeEnum.Step:
                case Chart2DTypeEnum.XYPlot:

                    // The handler may set e.Brush, which then takes priority over the series' own
                    // line or fill.
                    e = new DrawDataSeriesEventArgs(group, index, new RectangleF(r.X, r.Y, r.Width, r.Height), true);
                    cd._group._chart.OnDrawDataSeries(cd, e);

                    // The line is inset 3 px from each side at mid-height. For r = (10, 20, 30,
                    // 12) it runs from (13, 26) to (37, 26).
                    int dist = 3;  //ancho del marco
                    Pen ppen = null;
					// The pen is chosen in this order: the event brush at the series line
					// thickness, then the point style's line, then the series line style.
					PointStyle point = cd._group.ChartData.PointStylesList.GetActiveStyle(index);
                    if (e.Brush != null)
                        ppen = new Pen(e.Brush, (float)cd.LineStyle.Thickness);
                    else if(point != null)
                        ppen = point.LineStyle._createPen();
                    else
                        ppen = cd.LineStyle._createPen();

                    if (ppen != null)
                    {
                        Point p1 = new Point(r.X + dist, r.Y + r.Height / 2);
                        Point p2 = new Point(r.X + r.Width - dist, r.Y + r.Height / 2);
                        // The effects engine gets a bar at least 3 px thick, centred vertically.
                        // For a 1 px pen and r at Y 20 with height 12, w becomes 3 and the bar
                        // spans Y 24.5 to 27.5.
                        if (smart)
                        {
                            float w = ppen.Width;
                            if (w < 3)
                                w = 3;
                            System.Drawing.RectangleF rr = new RectangleF(r.X + dist, r.Y + 0.5f * r.Height-0.5f * w , r.Width - 2*dist, w);
                            spe.DrawColorRectangle(g, ppen.Color, rr, 0, 0.1f, false);
                        }
                        else
                            g.DrawLine(ppen, p1, p2);
                    }

                    // The symbol is sized from 60% of the legend font height, independent of the
                    // series' own symbol size.
                    int size = SymbolSize(Style.Font.GetHeight() * 0.6);

					// A point style's symbol, when present, replaces the series symbol in the
					// swatch.
					ChartSymbolStyle ss = (point != null) ? point.SymbolStyle : cd.SymbolStyle;
					C1.Win.C1ChartBase.SymbolRenderer ps = new C1.Win.C1ChartBase.SymbolRenderer((C1.Win.C1ChartBase.SymbolShapeEnum)ss.Shape, ss.Color, size);
					if (!ss.OutlineColor.IsEmpty)
					{
						ps.BorderColor = ss.OutlineColor;
						// The outline width is scaled to the legend symbol size. An outline of 2
						// on a size 4 symbol becomes 4 in an 8 px legend symbol. The Size > 0 test
						// avoids dividing by zero and falls back to a width of 1.
						if (ss.Size > 0)
							ps.BorderWidth = ss.OutlineWidth * size / ss.Size;
						else
							ps.BorderWidth = 1;
					}

                    if (smart)
                    {
						// This path draws its own shape from the symbol colour, so the border
						// settings on ps only take effect in the plain path.
						SymbolEffect ps3d = new SymbolEffect(ss.Color, new PointF(r.X + 0.5f * r.Width, r.Y + 0.5f * r.Height), ss.Shape, size);
                        if (ps3d.Path != null)
                            spe.DrawColorPath(g, ps3d.Color, ps3d.Path, 0.1f, false);
                    }
                    else
                        ps.DrawShape(g, new PointF(r.X + r.Width / 2, r.Y + r.Height / 2));
                    // The renderer and the pen are created for each call and released here.
                    ps.ReleaseResources();
                    if (ppen != null)
                        ppen.Dispose();
                    break;

                case Chart2DTypeEnum.Pie:
                case Chart2DTypeEnum.Bar:
                case Chart2DTypeEnum.Area:
                case Chart2DTypeEnum.Gantt:
                case Chart2DTypeEnum.Histogram:
                    // Shrinks the box by a fifth of its size on each side using integer division:
                    // a 30 x 15 rect becomes 18 x 9 at offset (6, 3).
                    r.Inflate(-r.Width / 5, -r.Height / 5);
					RectangleF fr = new RectangleF(r.X, r.Y, r.Width, r.Height);
					e = new DrawDataSeriesEventArgs(group, index, fr, true);
					cd._group._chart.OnDrawDataSeries(cd, e);

                    // The effects path takes only Color1 of the point style or series fill and
                    // ignores any brush from the event.
                    if (smart)
                    {
						PointStyle fillPoint = cd._group.ChartData.PointStylesList.GetActiveStyle(index);
						Color pc = (fillPoint != null) ? fillPoint.FillStyle.Color1 :cd.FillStyle.Color1;
						spe.DrawColorRectangle(g, pc, fr, 1, 1, false);
                    }
                    else
                    {
                        // The brush is chosen in this order: the event brush, then the point style
                        // fill, then the series fill. The outline always uses the legend's fore
                        // colour.
                        Brush br = null;
                        if (e.Brush != null)
                            br = e.Brush;
                        else
                        {
							PointStyle fillPoint = cd._group.ChartData.PointStylesList.GetActiveStyle(index);
							if (fillPoint != null)
								br = fillPoint.FillStyle.GetBrush(fr);
 							else
								br = cd.FillStyle.GetBrush(fr);
                        }
                        Pen p = new Pen(m_ChartStyle.ForeColor);
						if (br != null)
						{
							g.FillRectangle(br, r);
						}
                        g.DrawRectangle(p, r);
                        p.Dispose();
                    }
                    break;

                case Chart2DTypeEnum.HiLo:
                case Chart2DTypeEnum.HiLoOpenClose:
					// HiLo boxes are shrunk like the area box, but in the plain path they are
					// filled with the line colour instead of the fill style.
					r.Inflate(-r.Width / 5, -r.Height / 5);
					e = new DrawDataSeriesEventArgs(group, index, new RectangleF(r.X, r.Y, r.Width, r.Height), true);
					cd._group._chart.OnDrawDataSeries(cd, e);

                    Brush brush_hilo = null;
                    SolidBrush brush2_hilo = null;
					PointStyle point_hilo = cd._group.ChartData.PointStylesList.GetActiveStyle(index);

                    if (smart)
                    {
						Color pc = (point_hilo != null) ? point_hilo.FillStyle.Color1 : cd.FillStyle.Color1;
                        spe.DrawColorRectangle(g, pc, (RectangleF)r, 1, 1, false);
                    }
                    else
                    {
                        if (e.Brush != null)
                            brush_hilo = e.Brush;
						else if (point_hilo != null)
						{
							brush2_hilo = new SolidBrush(point_hilo.LineStyle.Color);
							brush_hilo = brush2_hilo;
						}
						else
						{
							brush2_hilo = new SolidBrush(cd.LineStyle.Color);
							brush_hilo = brush2_hilo;
						}
                        Pen pen_hilo = new Pen(m_ChartStyle.ForeColor);
						if (brush_hilo != null)
						{
							g.FillRectangle(brush_hilo, r);
						}
                        g.DrawRectangle(pen_hilo, r);
                        pen_hilo.Dispose();
						// Only a brush created in this block is disposed here. A brush from the
						// event is left to the DisposeBrush check at the end.
						if (brush2_hilo != null)
							brush_hilo.Dispose();
                    }
                    
                    break;

                case Chart2DTypeEnum.Candle:
					e = new DrawDataSeriesEventArgs(group, index, new RectangleF(r.X, r.Y, r.Width, r.Height), true);
					cd._group._chart.OnDrawDataSeries(cd, e);

                    // The candle swatch is a thick horizontal wick 3 px wide plus a body split
                    // into a left half and a right half.
                    dist = 3;  //ancho del marco
                    Pen pen_candle = null;
					PointStyle point_candle = cd._group.ChartData.PointStylesList.GetActiveStyle(index);
                    if (e.Brush != null)
                        pen_candle = new Pen(e.Brush, (float)dist);
                    else if (point_candle != null)
                        pen_candle = new Pen(point_candle.LineStyle.Color, (float)dist);
                    else
                        pen_candle = new Pen(cd.LineStyle.Color, (float)dist);
                        
                    Point p1_candle = new Point(r.X + dist, r.Y + r.Height / 2);
                    Point p2_candle = new Point(r.X + r.Width - dist, r.Y + r.Height / 2);
                    if (!smart)
                        g.DrawLine(pen_candle, p1_candle, p2_candle);
                    Color colorFalling;
                    // A transparent fill shows the falling half in the plot area's back colour;
                    // otherwise the point or series symbol colour is used.
                    if (cd._group.HiLoData.FillTransparent)
                        colorFalling = cd._group._chart.ChartArea.PlotArea._plotarea.Style.BackColor;
					else if (point_candle != null)
						colorFalling = point_candle.SymbolStyle.Color;
					else
						colorFalling = cd.SymbolStyle.Color;

                    Color colorRising = cd.LineStyle.Color;
					if (point_candle != null)
						colorFalling = point_candle.SymbolStyle.Color;

                    Color temp;
                    // The whole body is filled with colorFalling first and the right half is then
                    // painted with colorRising. Clearing FillFalling swaps which colour lands on
                    // which half.
                    if (!cd._group.HiLoData.FillFalling)
                    {
                        temp = colorFalling;
                        colorFalling = colorRising;
                        colorRising = temp;
                    }
                    // Shrinks the body by a quarter on each side: a 40 x 16 rect becomes 20 x 8,
                    // and its right half then starts 10 px further right with width 10.
                    r.Inflate(-r.Width / 4, -r.Height / 4);
                    Brush rbrush_candle = null;
                    SolidBrush sbrush_candle = new SolidBrush(colorFalling);
                    rbrush_candle = sbrush_candle;
                    // With effects on, the wick is a rect of height dist centred on the mid line;
                    // without them the line drawn above serves as the wick.
                    if (smart)
                    {
                        spe.DrawColorRectangle(g, colorRising, new RectangleF(p1_candle.X, p1_candle.Y - 0.5f * dist,
                            p2_candle.X - p1_candle.X, dist), 0, 1, false);
                        spe.DrawColorRectangle(g, colorFalling, (RectangleF)r, 0, 1, false);
                        r.X += r.Width / 2;
                        r.Width /= 2;
                        spe.DrawColorRectangle(g, colorRising, r, 0, 1, false);
                    }
                    else
                    {
                        g.FillRectangle(rbrush_candle, r);
                        g.DrawRectangle(pen_candle, r);
                        r.X += r.Width / 2;
                        r.Width /= 2;
                        sbrush_candle.Color = colorRising;
                        g.FillRectangle(rbrush_candle, r);
                        g.DrawRectangle(pen_candle, r);
                    }
                    sbrush_candle.Dispose();
                    pen_candle.Dispose();
                    break;
		    }
		    
            // An event brush is disposed only when the handler asked for it through DisposeBrush.
            if ((e != null) && (e.Brush != null) && (e.DisposeBrush))
                e.Brush.Dispose();
		}

		/// <summary>
		/// Gets or sets whether the legend displays the group's entries in a reversed order from 
		/// the way they are plotted.  Default is False.
		/// </summary>
		public bool Reversed
		{
			get
			{
				return m_reversed;
			}
			set
			{
				// Notifies even when the value is unchanged, which triggers a redraw on every
				// assignment.
				m_reversed = value;
				NotifyChanges();
			}
		}


	    /// <summary>
        /// Copies the legend properties from another legend
        /// </summary>
        /// <param name="source">legend whose properties are going to be copied</param>
        internal void CopyFrom(DataSeriesLegend source)
        {
            // Copies the base legend settings first and then the reversal flag, which only this
            // class holds.
            base.Copy(source);
            this.m_reversed = source.m_reversed;
        }

        private void DrawOtherImage(System.Drawing.Graphics g, System.Drawing.Rectangle r, global::ChartElement serieConfObj)
        {
            // Trend lines and functions get only a line swatch. Point styles are drawn like a
            // series of their group, and any other object draws nothing.
            int dist = 3;  //ancho del marco
            if (serieConfObj is TrendLine)
            {
                TrendLine trendLine = (TrendLine)serieConfObj;
                Pen ppen = trendLine.LineStyle._createPen();
                if (ppen != null)
                {
                    Point p1 = new Point(r.X + dist, r.Y + r.Height / 2);
                    Point p2 = new Point(r.X + r.Width - dist, r.Y + r.Height / 2);
                        g.DrawLine(ppen, p1, p2);
                    ppen.Dispose();
                }
            }
            else if (serieConfObj is FunctionBase)
            {
                FunctionBase function = (FunctionBase)serieConfObj;
                Pen ppen = function.LineStyle._createPen();
                if (ppen != null)
                {
                    Point p1 = new Point(r.X + dist, r.Y + r.Height / 2);
                    Point p2 = new Point(r.X + r.Width - dist, r.Y + r.Height / 2);
                        g.DrawLine(ppen, p1, p2);
                    ppen.Dispose();
                }

            }
			else if (serieConfObj is PointStyle)
			{
				PointStyle pointStyle = (PointStyle)serieConfObj;
				DrawOtherImage(g, r, pointStyle.PointStyles.ChartData._group, pointStyle.LineStyle, pointStyle.SymbolStyle);
			}

        }

		private void DrawOtherImage(System.Drawing.Graphics g, System.Drawing.Rectangle r, ChartGroup group, ChartLineStyle lineStyle, ChartSymbolStyle symbolStyle)
		{
			// Uses the same remap as DrawLegendImage, except that Step in 3D and Histogram keep
			// their type. Histogram still lands in the box case below.
			Chart2DTypeEnum grpType = group.ChartType;
            switch (grpType)
            {
                case Chart2DTypeEnum.XYPlot:
                    if (group.Is3DPlot && group._chart._chartarea.GetPlotArea().view3D.Is3D)
                        grpType = Chart2DTypeEnum.Area;
                    break;

                case Chart2DTypeEnum.Radar:
                    if (group.Radar.Filled)
						grpType = Chart2DTypeEnum.Area;
                    break;
            }
            switch (grpType)
            {
                case Chart2DTypeEnum.Polar:
                case Chart2DTypeEnum.Radar:
                case Chart2DTypeEnum.Bubble:
                case Chart2DTypeEnum.Step:
                case Chart2DTypeEnum.XYPlot:
                    int dist = 3;  //ancho del marco
                    Pen ppen = lineStyle._createPen();
                    if (ppen != null)
                    {
                        Point p1 = new Point(r.X + dist, r.Y + r.Height / 2);
                        Point p2 = new Point(r.X + r.Width - dist, r.Y + r.Height / 2);
						// The pen is released after the symbol is drawn, inside the same case.
						g.DrawLine(ppen, p1, p2);
                    }
                    int size = SymbolSize(Style.Font.GetHeight() * 0.6);
					C1.Win.C1ChartBase.SymbolRenderer ps = new C1.Win.C1ChartBase.SymbolRenderer((C1.Win.C1ChartBase.SymbolShapeEnum)symbolStyle.Shape, symbolStyle.Color, size);
					if (!symbolStyle.OutlineColor.IsEmpty)
					{
						ps.BorderColor = symbolStyle.OutlineColor;
						if (symbolStyle.Size > 0)
							ps.BorderWidth = symbolStyle.OutlineWidth * size / symbolStyle.Size;
						else
							ps.BorderWidth = 1;
					}

                    ps.DrawShape(g, new PointF(r.X + r.Width / 2, r.Y + r.Height / 2));
                    ps.ReleaseResources();
                    if (ppen != null)
                        ppen.Dispose();
                    break;

                case Chart2DTypeEnum.Pie:
                case Chart2DTypeEnum.Bar:
                case Chart2DTypeEnum.Area:
                case Chart2DTypeEnum.HiLo:
                case Chart2DTypeEnum.HiLoOpenClose:
                case Chart2DTypeEnum.Gantt:
                case Chart2DTypeEnum.Histogram:
                   
                    // All box types, including HiLo, are filled with the line colour, because a
                    // point style entry supplies no fill here.
                    r.Inflate(-r.Width / 5, -r.Height / 5);
                    SolidBrush br = new SolidBrush(lineStyle.Color);
                    Pen p = new Pen(m_ChartStyle.ForeColor);
                    g.FillRectangle(br, r);
                    g.DrawRectangle(p, r);
                    p.Dispose();
                    br.Dispose();
                    
                    break;

                case Chart2DTypeEnum.Candle:
                    // Draws the same split body as the candle case in DrawLegendImage, without an
                    // effects path, using the point style's line and symbol colours.
                    dist = 3;  //ancho del marco
                    Pen candlePen = new Pen(lineStyle.Color, (float)dist);
                    Point p1_candle = new Point(r.X + dist, r.Y + r.Height / 2);
                    Point p2_candle = new Point(r.X + r.Width - dist, r.Y + r.Height / 2);
                    g.DrawLine(candlePen, p1_candle, p2_candle);
                    Color colorFalling;
                    if (group.HiLoData.FillTransparent)
                        colorFalling = group._chart.ChartArea.PlotArea._plotarea.Style.BackColor;
					else
						colorFalling = symbolStyle.Color;

                    Color colorRising = lineStyle.Color;
                    Color temp;
                    if (!group.HiLoData.FillFalling)
                    {
                        temp = colorFalling;
                        colorFalling = colorRising;
                        colorRising = temp;
                    }

                    r.Inflate(-r.Width / 4, -r.Height / 4);
                    SolidBrush cbrush = new SolidBrush(colorFalling);
                    g.FillRectangle(cbrush, r);
                    g.DrawRectangle(candlePen, r);
                    r.X += r.Width / 2;
                    r.Width /= 2;
                    cbrush.Color = colorRising;
                    g.FillRectangle(cbrush, r);
                    g.DrawRectangle(candlePen, r);
                    cbrush.Dispose();
                    candlePen.Dispose();
                    break;
            }       
        }

		/// <summary>
		/// Draws the text of a legend entry, letting the chart change its color.
		/// </summary>
		/// <param name="g">Graphics where the text will be drawn</param>
		/// <param name="r">Bounding rectangle of the text</param>
		/// <param name="text">Text of the entry</param>
		/// <param name="label">Unique series label</param>
		protected override void DrawEntryLabel(System.Drawing.Graphics g, System.Drawing.Rectangle r, string text, string label)
		{
			// The shared style's fore colour is changed only for the duration of this entry's draw
			// and then put back, so a handler's colour does not leak into the other entries.
			C1Chart chart = m_owner as C1Chart;
			if (chart != null && chart.HasDrawLegendEntry)
			{
				Color foreColor = m_ChartStyle.ForeColor;
				DrawLegendEntryEventArgs e = new DrawLegendEntryEventArgs(this.GetObject(label), foreColor);
				chart.OnDrawLegendEntry(this, e);
				m_ChartStyle.ForeColor = e.TextColor;
				base.DrawEntryLabel(g, r, text, label);
				m_ChartStyle.ForeColor = foreColor;
				return;
			}
			base.DrawEntryLabel(g, r, text, label);
		}

		/// <summary>
		/// Entries are stored in display order, and list positions are the indices used by
		/// SetSeriesRect and by the label arrays.
		/// </summary>
		internal class SeriesInfoList: ArrayList , IChartSeriesInfo
		{
            /// <summary>
            /// Initializes a new instance of SeriesInfoList class.
            /// </summary>
            /// <param name="gcc">The source chart groups collection.</param>
            /// <param name="reversed">Whether the series are reversed.</param>
            public SeriesInfoList(ChartGroupsCollection gcc, bool reversed)
            {
                // With reversed set and three groups, i = 0 visits group 2 and i = 2 visits group
                // 0.
                for (int i = 0, n = gcc.Count; i < n; i++)
                {
                    int group = i;
                    if (reversed)
                        group = n - i - 1;

                    ChartDataSeriesCollection sc = gcc[group].ChartData.SeriesList;
					PointStylesCollection psc = gcc[group].ChartData.PointStylesList;

                    // Each series adds its own entry first, unless it is excluded or hidden from
                    // the legend. It is followed by the visible trend lines and then the point
                    // styles attached to the same series index; those are added even when the
                    // series entry itself is not.
                    int num = sc.Count;
                    for (int ii = 0; ii < num; ii++)
                    {
                        int index = ii;
                        if (gcc[group].LegendReversed == true)
                            index = num - ii - 1;

                        ChartDataSeries cd = sc[index];
                        if (cd.Display != SeriesDisplayEnum.Exclude)
                        {
                            if (cd.LegendEntry == true)
                            {
                                LegendEntry skey = new LegendEntry(group, index, cd);
                                this.Add(skey);
                            }
                        }
						TrendLinesCollection tc = gcc[group].ChartData.TrendsList;
						for (int iii = 0; iii < tc.Count; iii++)
						{
							if (tc[iii].LegendEntry == true && tc[iii].Visible == true && tc[iii].SeriesIndex == index)
							{
								LegendEntry tkey = new LegendEntry(group, iii, tc[iii]);
								this.Add(tkey);
							}
						}
						for (int iii = 0; iii < psc.Count; iii++)
						{
							if (psc[iii].LegendEntry == true && psc[iii].SeriesIndex == index)
							{
								LegendEntry tkey = new LegendEntry(group, iii, psc[iii]);
								this.Add(tkey);
							}
						}

                    }
					// Once all series of a group are listed, its visible functions follow. After
					// them come the point styles whose SeriesIndex lies outside 0 to num - 1,
					// which belong to no series. With two series, an index of -1 or 5 lands here.
					FunctionsCollection fc = gcc[group].ChartData.FunctionsList;
					for (int iii = 0; iii < fc.Count; iii++)
					{
						if (fc[iii].LegendEntry == true && fc[iii].Visible == true)
						{
							LegendEntry tkey = new LegendEntry(group, iii, fc[iii]);
							this.Add(tkey);
						}
					}
					psc = gcc[group].ChartData.PointStylesList;
					for (int iii = 0; iii < psc.Count; iii++)
					{
						if (psc[iii].LegendEntry == true)
						{
							if (psc[iii].SeriesIndex < 0 || psc[iii].SeriesIndex >= num)
							{
								LegendEntry tkey = new LegendEntry(group, iii, psc[iii]);
								this.Add(tkey);
							}
						}
					}


                }
            }

            /// <summary>
            /// Gets the display text used by the series of the legend.
            /// </summary>
            /// <returns>An array of string values that represent the text used by the legend.</returns>
            public string[] GetLabels()
            {
                // Labels come back in list order, one per entry, so position i matches entry i.
                int size = this.Count;
                string[] labels = (string[])Array.CreateInstance(typeof(string), size);
                for (int i = 0; i < size; i++)
                {
                    global::ChartElement s = ((LegendEntry)this[i]).item;
                    labels[i] = s.Label;
                }
                return labels;
            }

            /// <summary>
            /// Gets the unique display text used by the series of the legend.
            /// </summary>
            /// <returns>An array of string values that represent the text used by the legend.</returns>
            public string[] GetLabelsUnique()
            {
                // Appends NUL and the hash code so GetObject can tell entries with the same label
                // apart. "Sales" with hash 42 becomes "Sales", NUL, "42".
                int size = this.Count;
                string[] labels = (string[])Array.CreateInstance(typeof(string), size);
                for (int i = 0; i < size; i++)
                {
                    global::ChartElement s = ((LegendEntry)this[i]).item;
                    labels[i] = s.Label + '\0' + s.GetHashCode().ToString();
                }
                return labels;
            }

            /// <summary>
            /// Sets a bounding rect for a series
            /// </summary>
            /// <param name="i">The index of the series.</param>
            /// <param name="rect">The series bounding rect.</param>
            public void SetSeriesRect(int i, System.Drawing.Rectangle rect)
            {
                // i must be a valid position in the list, or ArrayList throws
                // ArgumentOutOfRangeException.
                LegendEntry skey = (LegendEntry)this[i];
                if (skey != null)
                    skey.rect = rect;
            }

            /// <summary>
            /// Gets the number of this instance.
            /// </summary>
            public override int Count
            {
                get
                {
                    return base.Count;
                }
            }

            /// <summary>
            /// Used for store the information of the series
            /// </summary>
            internal class LegendEntry
            {
                /// <summary>
                /// The rect stays Rectangle.Empty until SetSeriesRect stores the entry's position;
                /// HitTestSeries and GetSeriesRect read it.
                /// </summary>
                internal int groupIndex = -1;
                internal int itemIndex = -1;
                internal global::ChartElement item = null;
                internal System.Drawing.Rectangle rect = System.Drawing.Rectangle.Empty;

                internal LegendEntry(int group, int index, global::ChartElement dataSeries)
                {
                    this.groupIndex = group;
                    this.itemIndex = index;
                    this.item = dataSeries;
                }
            }
        }
	}
}
