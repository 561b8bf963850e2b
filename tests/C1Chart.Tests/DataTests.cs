/*
 * Checks that a chart series stores its X and Y values, reports their extremes and length, and
 * notifies its owner when they change. Every test starts from a fresh series made by NewSeries in
 * the first group of a new ChartGroups collection, with no chart control behind it. The ChartData
 * handed back alongside the series lets a test set collection-wide settings such as the hole
 * value, add more series or remove them. Later tests also check default labels and styles, styles
 * set before adding, and how a series gains and loses its group.
 */
namespace C1Chart.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class DataTests
	{
		/// <summary>
		/// A new series in the first group of a chart's groups.
		/// </summary>
		private static ChartDataSeries NewSeries(out ChartData data)
		{
			// The ChartData is returned through the out parameter so that tests can reach the
			// series list and the hole value after the series exists.
			data = new ChartGroups()[0].ChartData;
			return data.SeriesList.AddNewSeries();
		}

		/// <summary>
		/// Each row pairs an input array with the data type the series must report for it. The
		/// third row mixes a boxed int, a null and a double, and expects int as the type while the
		/// elements, null included, still come back unchanged.
		/// </summary>
		public static IEnumerable<object[]> ValueArrays()
		{
			yield return new object[] { new double[] { 1.5, -2, 30 }, typeof(double) };
			yield return new object[] { new DateTime[] { new DateTime(2020, 1, 31), new DateTime(2021, 6, 1, 12, 0, 0) }, typeof(DateTime) };
			yield return new object[] { new object[] { 4, null, 2.5 }, typeof(int) };
		}

		[Theory]
		[MemberData(nameof(ValueArrays))]
		public void SeriesGivesBackTheValuesItTook(Array values, Type dataType)
		{
			ChartData data;
			ChartDataSeries series = NewSeries(out data);

			series.X.CopyDataIn(values);

			// CopyDataOut with no type gives back an array equal to the input, element by element.
			Assert.Equal(values, (Array)series.X.CopyDataOut());
			Assert.Equal(dataType, series.X.DataType);
			Assert.Equal(values.Length, series.X.Length);
			for (int i = 0; i < values.Length; i++)
			{
				Assert.Equal(values.GetValue(i), series.X[i]);
			}
		}

		[Fact]
		public void DatesAreOleAutomationDatesAsDoubles()
		{
			ChartData data;
			ChartDataSeries series = NewSeries(out data);
			DateTime first = new DateTime(2020, 1, 31);
			DateTime last = new DateTime(2020, 3, 1, 6, 0, 0);

			// The dates are given latest first, so MaxX and MinX must come from a scan of the
			// values, not from their order.
			series.X.CopyDataIn(new DateTime[] { last, first });
			series.Y.CopyDataIn(new double[] { 1, 2 });

			Assert.Equal(last.ToOADate(), series.MaxX);
			Assert.Equal(first.ToOADate(), series.MinX);
			// Read back as double, each date comes out as its OLE Automation number, in the order
			// it was given.
			Assert.Equal(new double[] { last.ToOADate(), first.ToOADate() }, (double[])series.X.CopyDataOut(typeof(double)));
		}

		[Fact]
		public void HoleValuesAreSkippedInTheExtremes()
		{
			ChartData data;
			ChartDataSeries series = NewSeries(out data);
			data.Hole = -999;

			// The hole value, null and NaN are all left out. That leaves 4, 2 and 9, so the
			// maximum is 9 and the minimum is 2.
			series.Y.CopyDataIn(new object[] { 4.0, -999.0, null, double.NaN, 2.0, 9.0, -999.0 });

			Assert.Equal(9, series.MaxY);
			Assert.Equal(2, series.MinY);
		}

		[Fact]
		public void ExtremesAndLengthFollowTheData()
		{
			ChartData data;
			ChartDataSeries series = NewSeries(out data);
			series.Y.CopyDataIn(new double[] { 1, 2, 3 });
			Assert.Equal(3, series.Length);
			Assert.Equal(3, series.MaxY);
			// Without X values the points are numbered from 0.
			Assert.Equal(2, series.MaxX);

			// Copying in a shorter array of another element type replaces the three doubles. The
			// length drops to 2 and the maximum becomes 20.
			series.Y.CopyDataIn(new int[] { 10, 20 });
			Assert.Equal(2, series.Length);
			Assert.Equal(20, series.MaxY);

			// Setting one element through the indexer updates the extremes at once. The values
			// become 50 and 20, so the maximum is 50 and the minimum is 20.
			series.Y[0] = 50;
			Assert.Equal(50, series.MaxY);
			Assert.Equal(20, series.MinY);

			// X values shorter than Y limit the points.
			series.X.CopyDataIn(new float[] { 7 });
			Assert.Equal(1, series.Length);
			// With X given, MaxX comes from the X values and no longer from the point numbers.
			Assert.Equal(7, series.MaxX);
		}

		[Fact]
		public void PointDataSetsXAndY()
		{
			ChartData data;
			ChartDataSeries series = NewSeries(out data);

			series.PointData.CopyDataIn(new PointF[] { new PointF(1, 10), new PointF(2, 5) });

			Assert.Equal(2, series.PointData.Length);
			// Each PointF is split into its X and Y floats, so both arrays come back typed as
			// float.
			Assert.Equal(new float[] { 1, 2 }, (float[])series.X.CopyDataOut());
			Assert.Equal(new float[] { 10, 5 }, (float[])series.Y.CopyDataOut());
			Assert.Equal(new PointF(2, 5), series.PointData[1]);
		}

		[Fact]
		public void ChangesToDataAndStylesNotifyTheSeriesOwner()
		{
			ChartData data;
			ChartDataSeries series = NewSeries(out data);
			int changes = 0;
			// Every data or style change below is expected to raise this event exactly once, so
			// the counter tracks the number of changes made.
			series.DataSeriesChanged += delegate { changes++; };

			series.Y.CopyDataIn(new double[] { 1, 2 });
			Assert.Equal(1, changes);
			series.Y[1] = 3.0;
			Assert.Equal(2, changes);
			series.LineStyle.Thickness = 3;
			Assert.Equal(3, changes);
			series.SymbolStyle.Shape = SymbolShapeEnum.Box;
			Assert.Equal(4, changes);
		}

		[Fact]
		public void NewSeriesGetNamesAndDistinctDefaultStyles()
		{
			ChartData data;
			ChartDataSeries first = NewSeries(out data);
			ChartDataSeries second = data.SeriesList.AddNewSeries();

			// Default labels are built from the series' position in the list, starting at 0.
			Assert.Equal("series 0", first.Label);
			Assert.Equal("series 1", second.Label);
			Assert.NotEqual(first.LineStyle.Color, second.LineStyle.Color);
			Assert.NotEqual(Color.Empty, first.LineStyle.Color);
			Assert.NotEqual(first.SymbolStyle.Shape, second.SymbolStyle.Shape);
			Assert.Equal(LinePatternEnum.Solid, first.LineStyle.Pattern);
		}

		[Fact]
		public void AddedSeriesKeepsStylesSetBeforehand()
		{
			ChartGroup group = new ChartGroups()[0];
			ChartDataSeries series = new ChartDataSeries();
			series.LineStyle.Color = Color.Red;

			// Adding a series made on its own keeps the line color set before the add, and links
			// the series to the group that owns the list.
			group.ChartData.SeriesList.Add(series);

			Assert.Equal(Color.Red, series.LineStyle.Color);
			Assert.Same(group, series.Group);
		}

		[Fact]
		public void GroupOfAChartlessCollectionTakesItsSettings()
		{
			ChartData data;
			NewSeries(out data);
			ChartGroup group = data.SeriesList[0].Group;

			// The group belongs to a collection with no chart, yet it still keeps its Visible
			// setting and the highlight index.
			group.Visible = false;
			data.HighLight.SeriesIndex = 0;

			Assert.False(group.Visible);
			Assert.Equal(0, data.HighLight.SeriesIndex);
		}

		[Fact]
		public void RemovedSeriesLeavesTheGroup()
		{
			ChartData data;
			ChartDataSeries first = NewSeries(out data);
			ChartDataSeries second = data.SeriesList.AddNewSeries();

			// Removing the first series moves the second one to index 0 and clears the removed
			// series' Group. Clear does the same for every series left in the list.
			data.SeriesList.Remove(first);

			Assert.Single(data.SeriesList);
			Assert.Equal(0, data.SeriesList.IndexOf(second));
			Assert.Equal(-1, data.SeriesList.IndexOf(first));
			Assert.Null(first.Group);

			data.SeriesList.Clear();
			Assert.Null(second.Group);
		}
	}
}
