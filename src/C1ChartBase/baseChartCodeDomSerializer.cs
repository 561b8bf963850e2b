using System.CodeDom;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace C1.Win.C1ChartBase
{
	/// <summary>
	/// Code DOM serializer for baseChart.
	/// </summary>
	internal class baseChartCodeDomSerializer : CodeDomSerializer
	{
		public override object Deserialize(IDesignerSerializationManager manager, object codeObject) 
		{
			object o = GetBaseSerializer(manager).Deserialize(manager, codeObject);
			// Nothing here to do...
			return o;
		}

		private CodeDomSerializer GetBaseSerializer(IDesignerSerializationManager manager) 
		{
			// Uses the standard Control serializer for the actual work and only adjusts the shape
			// of its result.
			return (CodeDomSerializer)manager.GetSerializer(typeof(System.Windows.Forms.Control), typeof(CodeDomSerializer));
		}
 

		/// <summary>
		/// For baseChart values, a single expression or statement is wrapped in a statement
		/// collection so the caller always receives a collection.
		/// </summary>
		public override object Serialize(IDesignerSerializationManager manager, object value) 
		{
			baseChart l = null;
			if(value is baseChart) 
				l = (baseChart)value;

			object o = GetBaseSerializer(manager).Serialize(manager, value);

			// If the value is a baseChart, the result is returned as a statement collection
			if(l != null)  
			{
				CodeStatementCollection stmts = null;

				// We check for the baseline serializer to return
				// a code statement collection, and if it does, we use this one.
				if(o is CodeStatementCollection) 
					stmts = (CodeStatementCollection)o;
				// However if it isn't a collection, then we need to create a collection
				// and insert the statement (CodeExpression) that the baseline has returned
				if(stmts == null) 
				{
					if(o is CodeExpression || o is CodeStatement) 
					{
						stmts = new CodeStatementCollection();
						CodeStatement stmt = null;
 
						if(o is CodeStatement) 
						{
							stmt = (CodeStatement)o;
						}

						if(stmt == null) 
							stmt = new CodeExpressionStatement((CodeExpression)o);
						
						stmts.Add(stmt);
						o = stmts;
					}
				}
			}
			return o;
		}
	}
}
