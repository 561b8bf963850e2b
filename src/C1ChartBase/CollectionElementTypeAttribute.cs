namespace C1.Win.C1ChartBase
{
	using System;

	/// <summary>
	/// Names the type of the items of a collection property, for its collection editor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class CollectionElementTypeAttribute : Attribute
	{
		private Type elementType;

		public CollectionElementTypeAttribute(Type elementType)
		{
			this.elementType = elementType;
		}

		/// <summary>
		/// The type of the items.
		/// </summary>
		public Type ElementType
		{
			get { return elementType; }
		}
	}
}
