namespace C1Chart.Tests
{
	using Xunit;

	public class SmokeTests
	{
		[Fact]
		public void LoadsLibrary()
		{
			Assert.NotNull(typeof(C1.Win.C1Chart.Axis).Assembly);
		}
	}
}
