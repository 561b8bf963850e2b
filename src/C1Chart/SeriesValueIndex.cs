using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel.Design;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Groups the values of all included series by their X value, sorted ascending.
	/// </summary>
	internal class SeriesValueIndex
	{
		#region object data
		ChartData _data;
		int _dataSeries;
		ArrayList _points = new ArrayList();
		#endregion

		internal SeriesValueIndex( ChartData cd )
		{
			// remember where the data is
			_data = cd;
			// Only included series are counted, and this count is the initial capacity of each
			// group.
			_dataSeries = 0;
			foreach ( ChartDataSeries s in cd.SeriesList )
			{
				if ( s.Display != SeriesDisplayEnum.Exclude )
					++ _dataSeries;
			}
			int i = 0;
			foreach ( ChartDataSeries s in cd.SeriesList )
			{
				if ( s.Display != SeriesDisplayEnum.Exclude )
					AddDataArray( i, s );
				++ i;
			}
		}

		private ValueGroup this[ int index ]
		{
			get { return (ValueGroup)_points[index]; }
		}

		internal ValueGroup GetGroup(int index)
		{
			return this[index];
		}

		internal int GroupCount
		{
			get { return _points.Count; }
		}

		internal int VisibleSeriesCount()
		{
			return _dataSeries;
		}

		/// <summary>
		/// This finds the smallest positive gap between adjacent group values. It returns 2.0 when
		/// there are fewer than two groups.
		/// </summary>
		internal double MinimumValueStep()
		{
			double search = double.MaxValue;
			int max = _points.Count;
			double diff;
			for ( int i = 1; i < max; ++ i )
			{
				// do find an interval of interest
				diff = this[i].Value - this[i - 1].Value;
				if ( diff < search && diff > 0.0 )
					search = diff;
			}

			return ( search == double.MaxValue ? 2.0 :  search );
		}

		internal ValueGroup FindGroupByValue( double value )
		{
			int max = _points.Count;
			for ( int i = 0; i < max; ++ i )
			{
				ValueGroup dp = (ValueGroup)_points[i];
				// Groups are sorted ascending, so the first value at or above the target settles
				// the search. Anything except an exact match returns null.
				if ( dp.Value >= value )
				{
					if ( dp.Value != value )
						break;
					return dp;
				}
			}
			return null;
		}

		void AddDataArray( int seriesIndex, ChartDataSeries ds )
		{
			ChartPoint [] a = ds.GetPoints();

			// get rid of rounding errors
			if ( a != null && ds.X.DataType == typeof( Single ) )
			{
				// Single-precision X values are rounded to 6 decimals. Near-equal floats then land
				// in the same group instead of in separate ones.
				for ( int i = 0; i < a.Length; ++ i )
					a[i].X =  Math.Round( a[i].X, 6 ) ;
			}

			// find insert position in order to keep this thing sorted
			ValueGroup dp = null;
			int num = ( a != null ? a.Length : 0 ), t = 0;
			int max = ( _points != null ? _points.Count : 0 );

			// check wheter this series contains multiple equal X
			bool startMultiple = true;
			double oldX = 0.0d;
			bool isMultiple = false;
			// isMultiple flags a point whose X equals the X of the previous point in the array.
			// The first point is never flagged.
			for ( int i = 0; i < num; ++ i )
			{
				if ( startMultiple )
				{
					startMultiple = false;
					oldX = a[i].X;
				}
				else
				{
					isMultiple = ( oldX == a[i].X ? true : false );
					oldX = a[i].X;
				}

				// Points with a hole X are always skipped. Under ExcludeHoles, points with a hole
				// Y are skipped too.
				if ( ! ds.IsHole( a[i].X ) &&
					( ( ds.Display != SeriesDisplayEnum.ExcludeHoles ) ||
					( ds.Display == SeriesDisplayEnum.ExcludeHoles && ! ds.IsHole( a[i].Y ) ) )
					)
				{
					// this is a new entry...
					// move on from the previous insert position
					while ( t < max && ((ValueGroup)_points[t]).Value < a[i].X )
						++ t;
					
					// find the proper insert position listed
					if ( t < max )
					{
						// do we keep anything?
						if ( ((ValueGroup)_points[t]).Value != a[i].X )
						{
							// insert this record instead of next one in the iterator
							dp = new ValueGroup( a[i].X, _dataSeries );
							_points.Insert( t, dp );
							max = _points.Count;
						}
						else
							// good, we already have such a point
							dp = (ValueGroup)_points[t];
					}
					else
					{
						// add at the end
						dp = new ValueGroup( a[i].X, _dataSeries );
						_points.Add( dp );
						max = _points.Count;
					}

					// record this val in sorted position with this data array
					dp.Entries.Add( new ValuePoint( a[i].Y, seriesIndex, i, isMultiple ) );
				}
			} // for each data value
		}

		internal void AccumulateGroups()
		{
			// sum the values of each group cumulatively
			foreach ( ValueGroup dp in _points )
			{
				dp.Accumulate();
			}
		}

		internal void VerifyEntries()
		{
			// enumerating checks that every entry is a ValuePoint
			foreach ( ValueGroup dp in _points )
			{
				foreach ( ValuePoint r in dp.Entries )
				{
				}
			}
		}

		internal class ValuePoint
		{
			internal double Amount;
			internal int SeriesIndex;
			internal int PointIndex;
			internal bool SameAsPrevious;
			internal RectangleF Bounds = RectangleF.Empty;
			internal ValuePoint( double amount, int seriesIndex, int pointIndex, bool sameAsPrevious )
			{
				Amount = amount;
				SeriesIndex = seriesIndex;
				PointIndex = pointIndex;
				SameAsPrevious = sameAsPrevious;
			}
		}

		internal class ValueGroup
		{
			internal double Value;
			internal ArrayList Entries;
			internal ValueGroup( double value, int capacity )
			{
				Value = value;
				Entries = new ArrayList( capacity );
			}

			internal ValuePoint [] ToArray()
			{
				ValuePoint [] a = (ValuePoint [] )Array.CreateInstance( typeof( ValuePoint ), Entries.Count );
				Entries.CopyTo( a );
				return a;
			}

			internal ValuePoint FindEntry( int seriesIndex )
			{
				foreach ( ValuePoint r in Entries )
				{
					if ( r.SeriesIndex == seriesIndex )
						return r;
				}
				return null;
			}
			
			/// <summary>
			/// Each entry gains the running total of the entries before it. Amounts 2, 3 and 5
			/// become 2, 5 and 10, which gives the stacking tops.
			/// </summary>
			internal void Accumulate()
			{
				ValuePoint r0 = null;
				foreach ( ValuePoint r in Entries )
				{
					if ( r0 != null )
						r.Amount += r0.Amount;
					r0 = r;
				}
			}
		}
	}
}
