/*
 * Helpers that scale an int by 2^count through repeated halving or doubling; halving truncates
 * toward zero, so DivideByPowerOfTwo(-7, 1) gives -3.
 */
namespace C1.Win.C1ChartBase
{
	internal class BitMath
	{
		internal class ShiftOperations 
		{
			static public int DivideByPowerOfTwo(int value, int count) 
			{
				while(count > 0)
				{
					value = value/2;
					--count;
				}			
				return value;
			}

			static public int MultiplyByPowerOfTwo(int value, int count) 
			{
				while(count > 0)
				{
					value = value*2;
					--count;
				}
				return value;
			}
		}
	}
}
