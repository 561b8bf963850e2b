using System;
using System.Security;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using C1.Util.VisualEffects;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Renders pie and doughnut chart groups, flat or in 3D.
	/// </summary>
	[TypeConverter(typeof(c1ChartTypeConverter))]
	internal class PieChartRenderer : ChartRendererBase
	{
		#region default values and constants
		private const int Margin = 5;
		#endregion

		public PieChartRenderer( PlotRect view, ChartGroup aG )
			: base( view, aG ) 
		{
		}

		int StartAngleDegrees 
		{
			get 
			{
				int i = ChartGroup.Pie.Start;
				return i;
			}
		}

		int NonDataLabelOffset 
		{
			get 
			{
				int i = ChartGroup.Pie.OtherOffset;
				return i;
			}
		}

		int DoughnutHoleSize
		{
			get 
			{
				int i = ChartGroup.Pie.InnerRadius;
				return i;
			}
		}

		/// <summary>
		/// Calculates how pies may be arranged within given area.
		/// Returns maximum diameter that a pie may have,
		/// number of rows and number of columns for pies.
		/// </summary>
		int GetLayout( int nPies, Rectangle r, out int rowCount, out int colCount )
		{
			// Empty results default to every pie in a single row. Zero pies or an empty area
			// return a diameter of 0, which callers treat as "draw nothing".
			colCount = nPies;
			rowCount = 1;
			if ( nPies < 1 )
				return 0;
			if ( r.Height <= 0 || r.Width <= 0 )
				return 0;

			int max = 0;
			int rows, cols, area, area1, area2;
			// Every column count from 1 to nPies is tried, and the one giving the largest square
			// cell wins. With 5 pies in 300x200, 3 columns by 2 rows gives min(100,100)=100,
			// beating 5x1 (min(60,200)=60).
			for ( cols = 1; cols <= nPies; cols++ )
			{
				// get number of rows for this number of columns
				rows = IntDivide( nPies + cols - 1, cols );

				// calculate what size a pie may have to fit r
				// when repeated horizontally and vertically
				area1 = IntDivide( r.Width, cols );
				area2 = IntDivide( r.Height, rows );
				area = Math.Min( area2, area1 );

				// The comparison is strict, so on a tie the smaller column count is kept.
				if ( area > max )
				{
					max = area;
					colCount = cols;
					rowCount = rows;
				}
			}

			// The diameter is recomputed from the chosen grid and equals the winning max.
			Size s = new Size(
				IntDivide( r.Width, colCount ), 
				IntDivide( r.Height, rowCount ) );

			return Math.Min( s.Width, s.Height );
		}

		Rectangle MildenPieRect( Rectangle pieRect, int position, double pieStart, double pieSweep )
		{
			// This is the mid-angle of the slice in radians, so the slice moves outward along its
			// bisector.
			double radAngle = ( pieStart + pieSweep / 2.0 ) * Math.PI / 180.0;
			double dist = position * pieRect.Width * 0.005; // half a percent of pie width per increment
			// GDI+ angles grow clockwise because Y points down, so Cos and Sin of the same angle
			// give the matching screen offset.
			pieRect.Offset( this.RoundInt( dist * Math.Cos( radAngle ) ), this.RoundInt( dist * Math.Sin( radAngle ) ) );
			return pieRect;
		}

		/// <summary>
		/// The method allows to draw doughnut hole with soft edges.
		/// It returns previous Graphics.Clip region so it is required 
		/// to restore that clip region explicitly after use of this method.
		/// </summary>
		private Region DrawSoftDoughnut( Graphics g, ref RectangleF pieRect, int softLevel )
		{
			// Returns null when there is no hole, and callers only restore the clip when the
			// result is non-null.
			if ( softLevel <= 0 )
				return null;

			Region origClip = g.Clip;
			// The rectangle shrinks to softLevel percent of its size. Inflate applies delta on
			// each side, so 0.005 times (100 - level) per side removes (100 - level) percent in
			// total. At 40, a 200 px pie loses 60 px per side and leaves an 80 px hole.
			float deltaWidth = -pieRect.Width * 0.005f * ( 100 - softLevel );
			float deltaHeight = -pieRect.Height * 0.005f * ( 100 - softLevel );
			pieRect = RectangleF.Inflate( pieRect, deltaWidth, deltaHeight );
			
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse( pieRect );
			// The hole is excluded by XOR-ing the ellipse with the current clip. This assumes the
			// ellipse lies inside the clip, so XOR cuts it out rather than adding area.
			Region clipRegion = g.Clip;
			clipRegion.Xor( path );
			g.Clip = clipRegion;
			path.Dispose();

			return origClip;
		}


		#region plotting functions
		public override void Draw( Graphics gr, Rectangle pr )
		{
			// The cache is cleared before the visibility check, so a hidden plot leaves no stale
			// hit-test data.
			ChartGroup._plotCache = null;
			if( !( this.PlotArea.Visible ) ) return;

			GraphicsState state = gr.Save();
			bool is3d = false; // flag for 3D effect
			SliceList eg = null;
			is3d = this.PlotArea.view3D.Is3D && this.ChartGroup.Use3D;
			if ( is3d )
			{
				eg = new SliceList();
				this.PlotArea.view3D.ResetDelta();
			}

			// make up drawing area used by plot: cut a few pixels away
			Rectangle rect = PlotArea._rect;
			this.PlotArea.ApplyMargins( ref rect, Margin ); // leave Margin px around
			gr.SetClip( rect );

			// determine collection of data to be plotted
			// and find maximum of data points we need to check
			ChartData cd = this.ChartGroup.ChartData;
			int numSeries = cd.SeriesList.Count;
			int dataPointsCount = 0;
			// The largest offset found in any series, point style or group setting reserves room
			// for every exploded slice.
			int otherOffset = NonDataLabelOffset; // distance of non-data labels from pie in percent
			int holeSize = DoughnutHoleSize; // hole diameter in percent of pie diameter
			int pntRows, pnts;
			double sweep = 0.0;
			foreach( ChartDataSeries cds in cd.SeriesList )
			{
				if ( cds.Display != SeriesDisplayEnum.Exclude )
				{
					pnts = cds.PointData.Length;
					if ( pnts > 0 )
					{
						if ( pnts > dataPointsCount )
							dataPointsCount = pnts;
						if ( cds.Offset > otherOffset )
							otherOffset = cds.Offset;
					}
				}
			}
			int psro = cd.PointStylesList.GetMaxOffset();
			if ( psro > otherOffset )
				otherOffset = psro;

			// get layout for pies
			// max is diameter of single pie
			int maxDiameter, cols;
			maxDiameter = this.GetLayout( dataPointsCount, rect, out pntRows, out cols );
			// The saved graphics state has to be restored on this early exit, because the clip was
			// already set.
			if ( maxDiameter <= 0 )
			{
				gr.Restore( state );
				return;
			}

			// calculate distance between root points of pies
			Size distance = new Size(
				IntDivide( rect.Width - cols * maxDiameter, cols + 1 ),
				IntDivide( rect.Height - pntRows * maxDiameter, pntRows + 1 ) );
			// calculate rectangle of a first pie
			Rectangle rr = new Rectangle( rect.X, rect.Y, maxDiameter, maxDiameter );

			// create plot cache object
			PieSliceGrid pieGrid = new PieSliceGrid( PlotArea, ChartGroup, 
				MakeFinalSize( rect ), pntRows, cols, numSeries, dataPointsCount );
			ChartGroup._plotCache = pieGrid;

			bool hasDrawDataSeries = this.GetChart().HasDrawDataSeries;

			// draw pies for their data sets sequentially
			EffectCollection animate = ( this.HasVisualEffects ? new EffectCollection() : null );
			// There is one pie per point index. Series with fewer points fill the missing slots
			// with the hole value.
			for( int c1 = 0; c1 < dataPointsCount; ++c1 )
			{
				// first calculate total
				double total = 0.0;
				int includedSeriesCount = 0;
				foreach( ChartDataSeries cds in cd.SeriesList )
				{
					if ( cds.Display != SeriesDisplayEnum.Exclude )
					{
						// tolerance if there are less items in this series...
						pnts = cds.PointData.Length;
						if ( pnts > 0 )
						{
							if ( c1 < pnts )
								sweep = cds.Y.GetDouble( c1 );
							else
								sweep = cd.Hole;
							if ( ! cds.IsHole(sweep) && sweep > 0.0 )
								total += sweep;
							++ includedSeriesCount;
						}
					}
				}

				// prepare for pie total
				double pieStart = 0.0;

				// find rectangle of one pie in current row and column
				Rectangle pieRect = rr;
				pieRect.X += ( c1 % cols ) * ( maxDiameter + distance.Width ) + distance.Width;
				// Pies are placed row-major: c1 % cols picks the column and c1 / cols picks the
				// row.
				pieRect.Y += IntDivide( c1, cols ) * ( maxDiameter + distance.Height ) + distance.Height;

				// decrease pie to make room for labels
				pieRect.Inflate( IntDivide( -maxDiameter, 20 ), IntDivide( -maxDiameter, 20 ) );
				pieGrid.pointLocations[c1].X = pieRect.X + pieRect.Width / 2;
				pieGrid.pointLocations[c1].Y = pieRect.Y + pieRect.Height / 2;
				if ( otherOffset > 0 )
				{
					// decrease pie to make room for offset slices
					int offsetRoom = RoundInt( pieRect.Width * 0.5 *( otherOffset / (otherOffset + 100.0) ) );
					pieRect.Inflate( -offsetRoom, -offsetRoom );
				}
				pieGrid.SetInnerRadius( Half( pieRect.Width ) );

				// now draw pie 
				includedSeriesCount = 0;
				foreach( ChartDataSeries cds in cd.SeriesList )
				{
					if ( cds.Display != SeriesDisplayEnum.Exclude )
					{
						// tolerance if there are less items in this series...
						pnts = cds.PointData.Length;
						if ( pnts > 0 )
						{
							if ( c1 < pnts )
								sweep = cds.Y.GetDouble( c1 );
							else
								sweep = cd.Hole;
							// A zero total is guarded here to avoid dividing by zero in the
							// normalization below.
							if ( ! cd.IsHole( sweep ) && sweep > 0.0 && total != 0.0 )
							{
								// we have to normalize last sweep to make whole pie!
								if ( includedSeriesCount < numSeries - 1 )
									// normalize all but last
									sweep = ( sweep * 360.0 / total );
								else
									// last one will have its own end point
									sweep = 360.0 + pieStart;

								// declare fields of record we use for drawing
								Brush fill = null;
								Pen border = null;
								// Slices run counter-clockwise from the configured start, so
								// sweeps and start steps are negated.
								double pieStartAngle = pieStart - this.StartAngleDegrees;

								Rectangle pieDeepRect = pieRect;
								// A per-point style overrides the series offset.
								PointStyle ps = cd.PointStylesList.SelectStyle( includedSeriesCount, c1 );
								int aoffset = ( ps != null ? ps.Offset : cds.Offset );
								// offset slices are moved away from the pie center
								if ( aoffset > 0 )
								{
									pieDeepRect = MildenPieRect( pieRect, aoffset, pieStartAngle, -sweep );
									if ( is3d )
									{
										float distPp = pieRect.Y - pieDeepRect.Y;
										// In 3D the vertical offset is foreshortened by the
										// elevation angle, so an exploded slice stays on the
										// tilted plane.
										distPp = (float)( Math.Sin( this.PlotArea.view3D.Elevation * Math.PI / 180.0 ) * distPp );
										pieDeepRect.Y = (int)(pieRect.Y - distPp );
									}
									else
										pieGrid.SetSliceBounds(includedSeriesCount, c1, pieDeepRect.X + Half(pieDeepRect.Width), pieDeepRect.Y + Half(pieDeepRect.Height), pieStartAngle, -sweep);
								}
								else if ( !is3d )
									pieGrid.SetSliceBounds(includedSeriesCount, c1, pieRect.X + Half(pieRect.Width), pieRect.Y + Half(pieRect.Height), pieStartAngle, -sweep);
								RectangleF drawRect = new RectangleF( pieDeepRect.X, pieDeepRect.Y, pieDeepRect.Width, pieDeepRect.Height );

								// IMPORTANT: DrawDataSeriesEventHandler (draw data series handler )
								// argument inits
								DrawDataSeriesEventArgs dddsea = null;
								if ( hasDrawDataSeries ) 
								{
									dddsea = new DrawDataSeriesEventArgs( 
										this.PlotArea, 
										includedSeriesCount, // data series index
										drawRect );
								}

								if ( cds.Display == SeriesDisplayEnum.Show || cds.Display == SeriesDisplayEnum.ExcludeHoles )
								{
									// now create fill and border from style

									if ( ! is3d ) // when 3D, drawing is to be performed in a second pass
									{
										// call back user's code (series canvas region is selected)
										if ( hasDrawDataSeries )
											this.GetChart().OnDrawDataSeries( cds, dddsea );
									}

									// here we are setting fill and border drawing resources:
									// a brush from the user's callback overrides the point style,
									// which overrides the series style
									if ( dddsea != null && dddsea.Brush != null )
										fill = dddsea.Brush;
									else if ( ps != null )
										fill = ps.FillStyle.GetBrush( drawRect );
									else
										fill = cds.FillStyle.GetBrush( drawRect );

									// Without forced borders, the border is painted with the fill
									// brush, so slices show no visible outline.
									if ( this.HasBorders() )
										border = new Pen( this.GetBorderColor() );
									else
										border = new Pen( fill );
								}

								// the plain solution is immediatelly drawn...
								if ( is3d )
								{
									// ... but the 3D will be depth ordered and drawn later
                                    eg.Add(new Slice3D(includedSeriesCount, c1, border, fill, pieDeepRect, (float)pieStartAngle, (float)(-sweep), holeSize));
								}
								else if ( animate != null )
								{
									if ( holeSize > 0 )
									{
										float deltaWidth = -pieDeepRect.Width * 0.005f * ( 100 - holeSize );
										float deltaHeight = -pieDeepRect.Height * 0.005f * ( 100 - holeSize );
										RectangleF softRect = RectangleF.Inflate( (RectangleF)pieDeepRect, deltaWidth, deltaHeight );
										animate.Add( new RectGradientEffect( cds.FillStyle.Color1, (RectangleF)pieDeepRect, softRect, (float)pieStartAngle, (float)(-sweep) ) );
									}
									else
										animate.Add( new GradientEffect( cds.FillStyle.Color1, (RectangleF)pieDeepRect, (float)pieStartAngle, (float)(-sweep) ) );
								}
								else
								{
									Region softDonut = null;
									RectangleF softDonutRect = (RectangleF)pieDeepRect;
									if ( holeSize > 0 )
										softDonut = DrawSoftDoughnut( gr, ref softDonutRect, holeSize );

									// now do final touch
									if ( fill != null )
										gr.FillPie(fill, pieDeepRect, (float)pieStartAngle, (float)(-sweep));
									if ( border != null )
										gr.DrawPie(border, pieDeepRect, (float)pieStartAngle, (float)(-sweep));

									if ( softDonut != null )
									{
										Region origClip = gr.Clip;
										gr.Clip = softDonut;
										origClip.Dispose();
									
										#region draw 3d edge 
										if ( border != null )
											gr.DrawArc( border, softDonutRect, (float)pieStartAngle, (float)(-sweep) );
										#endregion
									}									
								}

								// don't forget to increase start angle for next data set
								pieStart -= sweep;

								// dispose allocated resources if there is no depth sorting
								if ( is3d == false )
								{
									if ( border != null )
										border.Dispose();
									// in 3D these are still needed for the second pass
									if ( fill != null && dddsea != null )
										dddsea.Release();
								}
							} 
							else
                                pieGrid.SetSliceBounds(includedSeriesCount, c1, cd.Hole, cd.Hole, 0, 0);
						}
					}
					// The index advances for excluded series too, so it stays aligned with
					// SeriesList positions.
					++ includedSeriesCount;
				}

				// depth ordered drawing of 3d Pies
				if ( is3d )
				{
					// first do offsets from pie plane to get room to render
					float distP = (float)( this.PlotArea.view3D.Depth * pieRect.Width / 100 * Math.Cos( this.PlotArea.view3D.Elevation * Math.PI / 180.0 ) );
					float distPp = (float)( Math.Sin( this.PlotArea.view3D.Elevation * Math.PI / 180.0 ) * pieRect.Height );
					float heightPp = distPp + distP;
					float dFactor = 1f; // ratio by which to scale whole picture when some part of it falls outside bounds
					// When the top plus the sides would exceed the cell, everything scales down.
					// For example, a height of 100 with a total of 125 gives dFactor 0.8.
					if ( heightPp > pieRect.Height )
					{
						dFactor = pieRect.Height / heightPp;
						distP = distP * dFactor;
						heightPp = heightPp * dFactor;
					}
					float offsetY = ( pieRect.Height - heightPp ) / 2.0f; // offset by y axes

					// set up center of coordinatess for a pie
					pieGrid.SetRadii( pieRect.Width * dFactor / 2.0, distPp * dFactor / 2.0f );
					pieGrid.labelOffset = (int)offsetY; 
					// cast shadows once per series
					SliceShadowList csh = new SliceShadowList();
					foreach ( Slice3D p in eg )
					{
						RectangleF ppR = new RectangleF( p.PieRect.X, p.PieRect.Y, p.PieRect.Width, distPp );
						ppR.Y += offsetY;
						if ( dFactor != 1.0 )
						{
							// The scaled pie is re-centered horizontally within the original
							// width.
							ppR.X += pieRect.Width * ( 1.0f - dFactor ) / 2.0f;
							ppR.Height *= dFactor;
							ppR.Width *= dFactor;
						}
						
						// sweep=end-start: clockwise length of arc
						double ellStart = pieGrid.AdjustAngle( p.StartAngle * Math.PI / 180.0, true );
						double ellEnd = pieGrid.AdjustAngle( ( p.StartAngle + p.SweepAngle ) * Math.PI / 180.0, true );
						// Angles are mapped onto the flattened ellipse. The end is kept after the
						// start so the sweep stays positive, and a full circle stays a full 2π.
						if ( ellEnd < ellStart )
							ellEnd = ellEnd + 2.0 * Math.PI;
						if ( p.SweepAngle == 360f )
							ellEnd = ellStart + 2.0 * Math.PI;

						// arguments are expected to be X-axis datum
						float angleX = (float)( ellStart * 180.0 / Math.PI );
						float sweepX = (float)( ( ellEnd - ellStart ) * 180.0 / Math.PI );

						// coordinates of rotation center
						pieGrid.SetSliceBounds( p.SeriesIndex, p.PointIndex, ppR.X + ppR.Width / 2.0f, ppR.Y + ppR.Height / 2.0f, angleX, sweepX );
						p.StartAngle = angleX;
						p.SweepAngle = sweepX;
						p.DrawRect = ppR;

						// replace fill at the top: darker fill to make visible border
						if ( ! p.EdgeColor.IsEmpty && animate == null )
						{
							Color borderColor = PlotArea.view3D.ShadeColor( p.EdgeColor, FaceKind.TopFace );
							p.SetTopColor( borderColor );
							if ( !this.HasBorders() && p.Border != null )
								p.Border.Color = borderColor;
						}
						
						// now get operation with shadow prepared
						csh.Add( p.CreateShadow( ppR, angleX, sweepX, distP ) );
					}

					// sort depth and save allover rendering technique
					csh.Sort();
					foreach ( SliceShadow shadow in csh )
					{
						if ( animate != null )
						{
							GraphicsPath gp = shadow.GetPath();
							if ( gp != null )
							{
								SolidBrush brush = shadow.Fill as SolidBrush;
								if ( brush != null )
								{
									PathEffect ed = new PathEffect( brush.Color , gp );
									ed.Bounds = gp.GetBounds();
									animate.Add( ed );
								}
							}
						}
						else
							shadow.Draw( gr );
					}
					csh.Complete();
					// The list is reversed after drawing, presumably so hit-testing checks the
					// front-most faces first.
					csh.Reverse();

					// store shadows for eventual interactivity
					pieGrid.SetPolys( c1, csh );
					
					// draw gradient on fill
					foreach ( Slice3D p in eg )
					{
						if ( animate != null )
						{
							SolidBrush brush = p.Fill as SolidBrush;
							if ( brush != null )
							{
								if ( holeSize > 0 )
								{
									float deltaWidth = -p.DrawRect.Width * 0.005f * ( 100 - holeSize );
									float deltaHeight = -p.DrawRect.Height * 0.005f * ( 100 - holeSize );
									RectangleF softRect = RectangleF.Inflate( p.DrawRect, deltaWidth, deltaHeight );
									animate.Add( new RectGradientEffect( brush.Color, p.DrawRect, softRect, p.StartAngle, p.SweepAngle ) );
								}
								else
									animate.Add( new GradientEffect( brush.Color, p.DrawRect, p.StartAngle, p.SweepAngle ) );
							}
						}
						else
						{
							Region softDonut = null;
							RectangleF softDonutRect = new RectangleF( 0, 0, 0, 0 );

							if ( p.Fill != null )
							{
								DrawDataSeriesEventArgs dddsea = null;
								if ( hasDrawDataSeries )
								{
									dddsea = new DrawDataSeriesEventArgs( 
										this.PlotArea,
										p.SeriesIndex, // data series id
										p.DrawRect ); // draw rect.

									this.GetChart().OnDrawDataSeries( this.ChartGroup.ChartData.SeriesList[p.SeriesIndex], dddsea );
								}

								if ( holeSize > 0 )
								{
									softDonutRect = p.DrawRect;
									softDonut = DrawSoftDoughnut( gr, ref softDonutRect, holeSize );
								}

								if ( dddsea != null )
								{
									if ( dddsea.Brush != null )
										gr.FillPie( dddsea.Brush, p.DrawRect.X, p.DrawRect.Y, p.DrawRect.Width, p.DrawRect.Height, p.StartAngle, p.SweepAngle );
									dddsea.Release();
								}
								else
								{
									// finish fill of our color
									p.PrepareFill();
									gr.FillPie( p.Fill, p.DrawRect.X, p.DrawRect.Y, p.DrawRect.Width, p.DrawRect.Height, p.StartAngle, p.SweepAngle );
								}
							}

							if ( p.Border != null ) // border
							{
								if ( ! this.HasBorders() && ! p.EdgeColor.IsEmpty )
									p.Border.Color = p.EdgeColor;
								gr.DrawPie( p.Border, p.DrawRect, p.StartAngle, p.SweepAngle );
							}

							if ( softDonut != null )
							{
								Region origClip = gr.Clip;
								gr.Clip = softDonut;
								origClip.Dispose();
								softDonut = null;
								
								#region draw 3d edge 
								if ( p.Border != null )
									gr.DrawArc( p.Border, softDonutRect, p.StartAngle, p.SweepAngle );
								#endregion
							}
						}

						if ( p.Border != null )
							p.Border.Dispose();
					}
			
					// The slice list is reused for the next pie, so it must be emptied after each
					// one.
					eg.Clear();
				}
			}

			if ( animate != null )
			{
				this.EffectsPainter.Render( gr, animate );
				animate.Dispose();
			}

			// This restores the clip set at the start and any clips changed by the soft doughnut.
			gr.Restore( state ); // restore old clipping and so on...
		}

		public override void DrawForeground( Graphics gr, Rectangle pr )
		{
		}
		#endregion
	}
}
