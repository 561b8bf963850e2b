namespace C1.Win.C1ChartBase
{
	using System;

	/// <summary>
	/// Names the type of the items of a collection property; nothing in the library reads it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class CollectionElementTypeAttribute : Attribute
	{
		public CollectionElementTypeAttribute(Type elementType)
		{
		}
	}
}
