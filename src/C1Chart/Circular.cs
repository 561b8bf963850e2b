using System;
using System.ComponentModel;
using System.Xml.Serialization;
using C1.Win.C1ChartBase;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Defines the features common to the C1Chart <see cref="Polar"/> and 
	/// <see cref="Radar"/> chart features.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Circular : c1SpecialData
	{
		/// <summary>
		/// Factors of pi/180 and 180/pi; for example 90 * _DegToRad is about 1.5708.
		/// </summary>
		private const double _DegToRad = 0.017453292519943295;
		private const double _RadToDeg = 57.29577951308232;

		/// <summary>
		/// Held in whichever unit Degrees currently selects.
		/// </summary>
		private double _start = 0;
		private bool _degrees = true;
		
		#region object model code
		internal Circular():base()
		{}
		internal Circular(ChartGroup parent):base(parent)
		{}

		/// <summary>
		/// The shared base answers for both Polar and Radar, and each subclass narrows the check to
		/// its own type.
		/// </summary>
		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.Polar || ct == Chart2DTypeEnum.Radar;
		}

		///<summary>
		/// Gets or sets the starting angle of Polar and Radar charts.  The angle
		/// is measured in degrees if the <see cref="Degrees"/> property is <b>true</b>,
		/// radians otherwise
		///</summary>
		[LocalizationText("Gets or sets the starting angle of Polar and Radar charts.  The angle is measured in degrees if the Degrees property is true, radians otherwise"),
		RefreshProperties(RefreshProperties.Repaint)]
		public double Start
		{
			get
			{
				return _start;
			}
			set
			{
				// The upper bound is value % _circularMax, which is 360 in degree mode and 2π in
				// radian mode, so 400 degrees is stored as 40.
				if(SetDoubleProperty(ref _start, value, 0, value % _circularMax))
					NotifyChanges();
			}
		}

		///<summary>
		/// Gets or sets whether the X data values and <see cref="Start"/> value reflect angles in degrees (true)
		/// or radians (false) for Polar charts and Radar</summary>
        [LocalizationText("Gets or sets whether the X data values and Start value reflect angles in degrees (true) or radians (false) for Polar charts and Radar"),
		RefreshProperties(RefreshProperties.Repaint)]
        public bool Degrees
		{
			get
			{
				return _degrees;
			}
			set
			{
				if(value != _degrees)
				{
					// _degrees still holds the old mode at this point, so the conversion of Start
					// must happen before the flag flips. Reversing the order would convert in the
					// wrong direction.
					if(_degrees)		// we just turned degrees off, meaning we need radians
						_start *= _DegToRad;
					else				// turned on, so we need degrees
						_start *= _RadToDeg;

					_degrees = value;
					NotifyChanges();
				}
			}
		}

        /// <summary>
        /// One full turn in the current unit, which is what the Start setter wraps against.
        /// </summary>
        internal virtual double _circularMax
        {
            get
            {
                if (_degrees)
                    return 360;
                return (2 * Math.PI);
            }
        }

        internal virtual double _circularMin
        {
            get
            {
                return 0;
            }
        }

		#region private implementation
		/// <summary>
		/// Despite the name, this takes an angle in the current mode and returns it in degrees.
		/// </summary>
		internal double RadiansToDisplay(double angle)	// return the given angle of the current mode in degrees
		{
			if(!_degrees)
				angle *= _RadToDeg;
			return angle;
		}

		/// <summary>
		/// Takes an angle in the current mode and returns it in radians.
		/// </summary>
		internal double DisplayToRadians(double angle)	// Convert the specifid angle to radians or leave it be
		{
			if(_degrees)
				angle *= _DegToRad;
			return angle;
		}

		internal double DisplayToStored(double angle)	// convert an angle in degrees to the current mode (degrees/radians)
		{
			if(_degrees)
				return angle;
			return DegreesToRadians(angle);
		}

		internal double StoredToDisplay(double angle)	// convert an angle in radians to the current mode (degrees/radians)
		{
			if(_degrees)
				return RadiansToDegrees(angle);
			return angle;
		}

		internal double DegreesToRadians(double angle)	// convert degrees to radians
		{
			return angle * _DegToRad;
		}

		internal double RadiansToDegrees(double angle)	// convert radians to degrees
		{
			return angle * _RadToDeg;
		}
		#endregion private implementation

		///<summary>
		///Obtains the circular start value in degrees.
		///</summary>
		public double GetStartDegrees()
		{
			// Gives the result in degrees whichever mode is active.
			return RadiansToDisplay(_start);
		}

		///<summary>
		/// Sets the circular start value in degrees.
		///</summary>
		public void SetStartDegrees(double value)
		{
			// Stores in the active unit; unlike the Start setter, it neither wraps nor redraws.
			_start = DisplayToStored(value);
		}

		///<summary>
		///Obtains the circular start value in radians.
		///</summary>
		public double GetStartRadians()
		{
			return DisplayToRadians(_start);
		}

		///<summary>
		/// Sets the circular start value in radians.
		///</summary>
		public void SetStartRadians(double value)
		{
			// Converts to the active unit and, like SetStartDegrees, skips the wrap and the
			// redraw.
			_start = StoredToDisplay(value);
		}

		internal override bool IsDefault
		{
			get
			{
				// Default is degree mode with a start of zero.
				return _degrees && _start == 0;
			}
		}

		#endregion object model code
	}
}
