/*
 * Checks that a chart element's style reads its ForeColor from the chart until set, and that style
 * edits raise ChartChanged only when a value really differs.
 */
namespace C1Chart.Tests
{
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class StyleTests
	{
		[Fact]
		public void ChildReadsParentUntilSetAndAgainAfterReset()
		{
			// The header style inherits from the control style, which follows the chart's ForeColor.
			using (C1Chart chart = new C1Chart())
			{
				Style header = chart.Header.Style;
				chart.ForeColor = Color.Red;
				Assert.Equal(Color.Red, header.ForeColor);
				Assert.False(header.ShouldSerializeForeColor());

				header.ForeColor = Color.Blue;
				chart.ForeColor = Color.Green;
				Assert.Equal(Color.Blue, header.ForeColor);
				Assert.True(header.ShouldSerializeForeColor());

				// After the reset the header reads the chart's current Green, not the Blue it
				// held, so resetting restores inheritance rather than a stored colour.
				header.ResetForeColor();
				Assert.Equal(Color.Green, header.ForeColor);
				Assert.False(header.ShouldSerializeForeColor());
			}
		}

		[Fact]
		public void SetValueRaisesStyleChangedOnlyWhenItChanges()
		{
			using (C1Chart chart = new C1Chart())
			{
				int changes = 0;
				// Set before subscribing, so the equal assignment below must count no change.
				chart.Header.Style.BackColor = Color.Yellow;
				chart.ChartChanged += delegate { changes++; };

				chart.Header.Style.BackColor = Color.Yellow;
				Assert.Equal(0, changes);
				chart.Header.Style.Border.BorderStyle = BorderStyleEnum.Solid;
				Assert.Equal(1, changes);
			}
		}
	}
}
