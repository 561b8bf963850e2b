namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Globalization;
	using System.Reflection;

	/// <summary>
	///  Converts one type of object to a string.
	/// </summary>
	public abstract class c1ChartToStringTypeConverter : ExpandableObjectConverter
	{
		internal c1ChartToStringTypeConverter() {}

		/// <summary>
		/// Create a list of object elements from the input string.  Subclasses that
		/// want custom parsing should override this method.
		/// </summary>
		/// <param name='o'>Your object which will be parsed.</param>
		/// <param name='str'>The string which was input in the control.</param>
		/// <returns>The modified object.</returns>
		protected virtual object ObjFromString(  object o, string str )
		{
			// A null object is returned unchanged and the string is ignored.
			if( o != null )
			{
				PropertyDescriptorCollection descCollection = GetProperties( o );

				// Find all of the pairs.  They are separated by commas and 
				// their values are separated by the first equals sign.
				//
				string[] arrayKVPairs = str.Split(',');
				if( arrayKVPairs != null )
				{
					foreach( string kv in arrayKVPairs )
					{
						// A piece with no '=' or with more than one '=' has Length != 2 and is
						// skipped silently, so "a=b=c" sets nothing.
						string[] kvarray = kv.Split('=');
						if( kvarray != null && kvarray.Length == 2 )
						{
							// Unknown property names give a null descriptor and are skipped rather
							// than failing the whole string.
							PropertyDescriptor desc = descCollection[ kvarray[0] ];
							if( desc != null )
							{
								// Invariant culture must match StringFromObj so numbers written as
								// "1.5" parse back the same on any machine locale.
								object val = desc.Converter.ConvertFromString( null, CultureInfo.InvariantCulture, kvarray[1] );
								desc.SetValue( o, val );
							}
						}
					}
				}
			}

			return o;
		}

		/// <summary>
		/// Return the sort order for the converter.  This list is
		/// the names of the properties in the order in which they
		/// should appear.
		/// </summary>
		protected virtual string[] GetSortOrder()
		{
			return null;
		}

		/// <summary>
		/// Our custom comparer
		/// </summary>
		/// <returns>The property comparer.</returns>
		protected virtual IComparer GetIComparer()
		{
			return null;
		}

		/// <summary>
		/// Create a string to be displayed in the text box describing the object.
		/// Subclasses that want custom parsing should override this method.
		/// </summary>
		/// <param name="o">The object we want the string from.</param>
		/// <returns>The new string.</returns>
		protected virtual string StringFromObj(  object o )
		{
			// Builds the "Name=Value,Name=Value" text that ObjFromString reads back.
			PropertyDescriptorCollection descCollection = GetProperties( o );
			string str = "";
				
			IComparer c = GetIComparer();
			string[] s = GetSortOrder();
			// Uses whichever of the sort order and comparer a subclass supplies; with neither,
			// properties come out in name order.
			if( s != null && c != null )
				descCollection = descCollection.Sort( s, c );
			else if( s != null )
				descCollection = descCollection.Sort( s );
			else if( c != null )
				descCollection = descCollection.Sort( c );
			else
				descCollection = descCollection.Sort();

			foreach( PropertyDescriptor desc in descCollection )
			{
				// Only writable, browsable properties that differ from their default are written,
				// so the text stays short and every name in it can be set again.
				if( !desc.IsReadOnly && desc.IsBrowsable && desc.ShouldSerializeValue( o ) )
				{
					if( str.Length > 0 )
						str += ",";

					// Values are not quoted or escaped, so a value containing ',' or '=' will not
					// parse back.
					str += desc.Name + "=" + desc.Converter.ConvertToString( null, CultureInfo.InvariantCulture, desc.GetValue( o ) );
				}
			}

			return str;
		}

		/// <summary>
		/// Determines if this converter can convert an object in the given source
		/// type to the native type of the converter.
		/// It is called by outside codes.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">A Type that represents the type you wish to convert from.</param>
		/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
		public override bool CanConvertFrom(  ITypeDescriptorContext context, Type sourceType )
		{
			if( sourceType.Equals( typeof( string ) ) )
				return true;
			return base.CanConvertFrom( context, sourceType );
		}

		/// <summary>
		/// Determines if this converter can convert an object to the given destination
		/// type using the context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="type">A Type that represents the type you wish to convert to.</param>
		/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
		public override bool CanConvertTo(  ITypeDescriptorContext context, Type type )
		{
			if( type.Equals( typeof( string ) ) )
				return true;
			return base.CanConvertTo( context, type );
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">A CultureInfo object. If null is passed, the current culture is assumed.</param>
		/// <param name="value">The Object to convert.</param>
		/// <returns>An Object that represents the converted value.</returns>
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture,
																				 object value )
		{
			if( value is string )
			{
				object target = null;
				if( context != null && context.PropertyDescriptor != null )
					target = context.PropertyDescriptor.GetValue( context.Instance );
				return ObjFromString( target, (string)value );
			}
			return base.ConvertFrom( context, culture, value );
		}

		/// <summary>Converts the given value object to the specified type, using the specified context and culture 
		/// information.</summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">A CultureInfo object. If a null reference (Nothing in Visual Basic) is passed, the current culture is assumed.</param>
		/// <param name="value">The Object to convert.</param>
		/// <param name="type">The Type to convert the value parameter to.</param>
		/// <returns>An Object that represents the converted value.</returns>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture,
				object value, Type type )
		{
			if( type.Equals( typeof( string ) ) )
				return StringFromObj( value );

			return base.ConvertTo( context, culture, value, type );
		}

		/// <summary> Returns an object containing context information used by the type converter</summary>
		/// <param name="obj">Typically the object whose type information you want returned or the object which has an ituitive
		/// knowledge about the type you want returned.</param>
		/// <param name="type">Type of object to have constructed for you.</param>
		/// <returns>An object of the specified type.</returns>
		public object CreateContextObject( object obj, Type type )
		{
			object o = null;

			if( obj != null && obj is ITypeDescriptorContext )
			{
				ITypeDescriptorContext c = (ITypeDescriptorContext)obj;
				o = c.GetService( type );
			}
			else
			{
				BindingFlags flags = BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.CreateInstance;
				o = System.Activator.CreateInstance( type, flags, null, null, null, null );
			}

			return o;
		}
	}
}
