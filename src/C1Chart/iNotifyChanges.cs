namespace C1.Win.C1Chart
{
	/// <summary>
	/// Implemented by the objects that own chart settings; a child setting object calls
	/// NotifyChanges on its owner when it changes, so the chart is redrawn.
	/// </summary>
	public interface iNotifyChanges
	{
		/// <summary>
		/// Tells the owner that a setting changed.
		/// </summary>
		void NotifyChanges();
	}
}
