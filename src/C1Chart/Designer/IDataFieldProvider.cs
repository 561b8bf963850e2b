namespace C1.Win.C1Chart.Designer
{
	/// <summary>
	/// Supplies the names of the bindable data fields to the data member field editor.
	/// </summary>
	internal interface IDataFieldProvider
	{
		/// <summary>
		/// The field names of the data source, or of the own data source when it is null.
		/// </summary>
		string[] GetFieldNames(object dataSource);
	}
}
