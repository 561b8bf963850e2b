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
	/// ChartElement
	/// </summary>
	internal abstract class ChartElement
	{
		internal ChartElement(PlotRect p0, ChartGroup p1)
		{
		}

		internal bool _addVisualEffect
		{
			get { throw new NotImplementedException(); }
		}

		internal EffectsEngine _animCtl
		{
			get { throw new NotImplementedException(); }
		}

		internal bool _backwalAt3DisAtTop
		{
			get { throw new NotImplementedException(); }
		}

		internal CoordinateMapper _chart2DCoordConverter(double p0, double p1, double p2, double p3)
		{
			throw new NotImplementedException();
		}

		internal PlotRect _chartArea
		{
			get { throw new NotImplementedException(); }
		}

		internal PlotRect _ChartObject
		{
			get { throw new NotImplementedException(); }
		}

		internal C1Chart _ChartObjectOwner
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartGroup _chartStyle
		{
			get { throw new NotImplementedException(); }
		}

		internal CoordinateMapper _ClientToPlotLogical(double p0, double p1, double p2, double p3)
		{
			throw new NotImplementedException();
		}

		internal float _coordBottom
		{
			get { throw new NotImplementedException(); }
		}

		internal float _coordLeft
		{
			get { throw new NotImplementedException(); }
		}

		internal float _coordRight
		{
			get { throw new NotImplementedException(); }
		}

		internal float _coordTop
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartGroup _ctl
		{
			get { throw new NotImplementedException(); }
		}

		internal PlotRect _currCoord
		{
			get { throw new NotImplementedException(); }
		}

		internal PlotAxesArea _CurrentChartGroup
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartGroup _CurrentLayerInfo
		{
			get { throw new NotImplementedException(); }
		}

		internal RectangleF _dataBounds
		{
			get { throw new NotImplementedException(); }
		}

		internal void _drawPolyline(Graphics p0, Pen p1, PointF[] p2)
		{
			throw new NotImplementedException();
		}

		internal void _drawPseudo3DChanges(Graphics p0, Brush p1, Pen p2, PointF[] p3, float p4, float p5, float p6, float p7, bool p8, int p9, int[] p10, ExtraShapeList p11, bool p12)
		{
			throw new NotImplementedException();
		}

		internal void _drawSplineCurve(Graphics p0, Pen p1, PointF[] p2)
		{
			throw new NotImplementedException();
		}

		internal EffectsEngine _ed
		{
			get { throw new NotImplementedException(); }
		}

		internal EffectsEngine _effect
		{
			get { throw new NotImplementedException(); }
		}

		internal EffectsEngine _effectsRenderer
		{
			get { throw new NotImplementedException(); }
		}

		internal Color _getHighlightFillColor()
		{
			throw new NotImplementedException();
		}

		internal PointF[] _getIntervalPoints(Rectangle p0, DataPoint[] p1)
		{
			throw new NotImplementedException();
		}

		internal RectangleF _getLinePadding(ChartDataSeries p0)
		{
			throw new NotImplementedException();
		}

		internal void _getScales(double p0, double p1, double p2, double p3, CoordinateMapper p4)
		{
			throw new NotImplementedException();
		}

		internal PlotRect _gr
		{
			get { throw new NotImplementedException(); }
		}

		internal bool _hasEffects
		{
			get { throw new NotImplementedException(); }
		}

		internal bool _hasHighlightFill()
		{
			throw new NotImplementedException();
		}

		internal bool _HasVisualEffects
		{
			get { throw new NotImplementedException(); }
		}

		internal int _intDiv(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal bool _isHorizontal()
		{
			throw new NotImplementedException();
		}

		internal PlotRect _objectSeries
		{
			get { throw new NotImplementedException(); }
		}

		internal RectangleF _plotLayerIndex
		{
			get { throw new NotImplementedException(); }
		}

		internal bool _progressiveEffects
		{
			get { throw new NotImplementedException(); }
		}

		internal PlotRect _rd
		{
			get { throw new NotImplementedException(); }
		}

		internal RectangleF _rect
		{
			get { throw new NotImplementedException(); }
		}

		internal bool _rectsIntersect(ChartAxis p0, ChartAxis p1, ChartDataSeries p2)
		{
			throw new NotImplementedException();
		}

		internal DataPoint[] _removeLogArtifacts(DataPoint[] p0, double p1, ChartAxis p2, ChartAxis p3)
		{
			throw new NotImplementedException();
		}

		internal DataPoint[] _removeLogArtifacts(DataPoint[] p0, double p1, bool p2, bool p3)
		{
			throw new NotImplementedException();
		}

		internal bool _revertDraw(float p0, float p1)
		{
			throw new NotImplementedException();
		}

		internal bool _rotateChart
		{
			get { throw new NotImplementedException(); }
		}

		internal PointF _startPoint
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool _useEffects
		{
			get { throw new NotImplementedException(); }
		}

		internal PlotRect _view
		{
			get { throw new NotImplementedException(); }
		}

		internal EffectsEngine _VisualEffectsHost
		{
			get { throw new NotImplementedException(); }
		}

		internal PlotRect _win
		{
			get { throw new NotImplementedException(); }
		}

		internal int a(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal void a(EffectCollection p0, SymbolRenderer p1, PointStyle p2, PointF p3)
		{
			throw new NotImplementedException();
		}

		internal CoordinateMapper a(double p0, double p1, double p2, double p3, bool p4)
		{
			throw new NotImplementedException();
		}

		internal PlotRect akn
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartGroup ako
		{
			get { throw new NotImplementedException(); }
		}

		internal bool akp
		{
			get { throw new NotImplementedException(); }
		}

		internal EffectsEngine akq
		{
			get { throw new NotImplementedException(); }
		}

		internal DataPoint[] ApplyLogScale(DataPoint[] p0, double p1, ChartAxis p2, ChartAxis p3)
		{
			throw new NotImplementedException();
		}

		internal DataPoint ApplyLogScale(DataPoint p0, double p1, ChartAxis p2, ChartAxis p3)
		{
			throw new NotImplementedException();
		}

		internal ChartElement.AxesInfo Axes
		{
			get { throw new NotImplementedException(); }
		}

		internal Color BorderColor
		{
			get { throw new NotImplementedException(); }
		}

		internal PlotRect c
		{
			get { throw new NotImplementedException(); }
		}

		internal CoordinateMapper CalcTransform(double p0, double p1, double p2, double p3)
		{
			throw new NotImplementedException();
		}

		internal ChartGroup ChartGroup
		{
			get { throw new NotImplementedException(); }
		}

		internal RectangleF d
		{
			get { throw new NotImplementedException(); }
		}

		public virtual void Draw(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		public virtual void DrawAlarmZones(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		public virtual void DrawBars(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		public virtual void DrawForeground(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		public virtual void DrawPieSeries(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		public virtual void DrawSeries(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		internal DataPoint[] FitLogarithmNaN(DataPoint[] p0, double p1, ChartAxis p2, ChartAxis p3)
		{
			throw new NotImplementedException();
		}

		internal DataPoint[] FitLogarithmNaN(DataPoint[] p0, double p1, bool p2, bool p3)
		{
			throw new NotImplementedException();
		}

		internal PlotAxesArea GetAxes()
		{
			throw new NotImplementedException();
		}

		internal Color GetBorderColor()
		{
			throw new NotImplementedException();
		}

		internal C1Chart GetChart()
		{
			throw new NotImplementedException();
		}

		internal PlotAxesArea GetCoordinates()
		{
			throw new NotImplementedException();
		}

		internal CoordinateMapper GetMap(double p0, double p1, double p2, double p3)
		{
			throw new NotImplementedException();
		}

		internal C1Chart GetOwnerChart()
		{
			throw new NotImplementedException();
		}

		internal PlotRect GetPlotArea()
		{
			throw new NotImplementedException();
		}

		internal RectangleF GetRectArea(ChartDataSeries p0, double p1)
		{
			throw new NotImplementedException();
		}

		internal Color GetTickColor()
		{
			throw new NotImplementedException();
		}

		internal CoordinateMapper getTransform(double p0, double p1, double p2, double p3)
		{
			throw new NotImplementedException();
		}

		internal C1Chart GetView()
		{
			throw new NotImplementedException();
		}

		internal bool Gradient
		{
			get { throw new NotImplementedException(); }
		}

		internal C1Chart Group
		{
			get { throw new NotImplementedException(); }
		}

		internal bool HasBorders()
		{
			throw new NotImplementedException();
		}

		internal C1Chart i()
		{
			throw new NotImplementedException();
		}

		internal int IntDivide(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal bool Is3D()
		{
			throw new NotImplementedException();
		}

		internal bool IsClipPossible(ChartAxis p0, ChartAxis p1, ChartDataSeries p2)
		{
			throw new NotImplementedException();
		}

		internal bool isFlipped
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool IsGoingLeftOrDown(float p0, float p1)
		{
			throw new NotImplementedException();
		}

		internal bool IsHorizontal
		{
			get { throw new NotImplementedException(); }
		}

		internal bool IsInverted
		{
			get { throw new NotImplementedException(); }
		}

		internal bool IsTransposed
		{
			get { throw new NotImplementedException(); }
		}

		internal Color k()
		{
			throw new NotImplementedException();
		}

		internal bool l()
		{
			throw new NotImplementedException();
		}

		internal void Layer(EffectCollection p0, SymbolRenderer p1, PointStyle p2, PointF p3)
		{
			throw new NotImplementedException();
		}

		internal PlotAxesArea m()
		{
			throw new NotImplementedException();
		}

		internal ChartGroup owner
		{
			get { throw new NotImplementedException(); }
		}

		internal void PaintASide(Graphics p0, Brush p1, Pen p2, PointF[] p3, float p4, float p5, float p6, float p7, bool p8, int p9, int[] p10, ExtraShapeList p11, bool p12)
		{
			throw new NotImplementedException();
		}

		internal PlotRect Plot
		{
			get { throw new NotImplementedException(); }
		}

		internal void PrepareMap(double p0, double p1, double p2, double p3, CoordinateMapper p4)
		{
			throw new NotImplementedException();
		}

		internal bool RotatedChart
		{
			get { throw new NotImplementedException(); }
		}

		internal DataPoint[] translateHoles(DataPoint[] p0, double p1, ChartAxis p2, ChartAxis p3)
		{
			throw new NotImplementedException();
		}

		internal PointF[] visual
		{
			get { throw new NotImplementedException(); }
		}
	
		/// <summary>
		/// The three axes of the plot area a renderer draws on.
		/// </summary>
		internal class AxesInfo
		{
			internal ChartAxis AxisX { get { throw new NotImplementedException(); } }
			internal ChartAxis AxisY { get { throw new NotImplementedException(); } }
			internal ChartAxis AxisY2 { get { throw new NotImplementedException(); } }
		}
	}
}
