/*
 * Left-pads a string with '0' characters up to a target length, so "42" with a size of 5 gives
 * "00042"; a longer string comes back unchanged and is never truncated.
 */
namespace webservicesUI.classes
{
	/// <summary>
	/// Summary description for CStringManipulation.
	/// </summary>
	public class CStringManipulation
	{
		public static string PadWithZeros(string sString, int iTotalDesiredStringSize)
		{
			int iLength = sString.Length;

			if(iLength < iTotalDesiredStringSize) 
			{
				int iDifference = iTotalDesiredStringSize - sString.Length;
			
				while(iDifference-- != 0)
				{
					sString = "0" + sString;
				}
			}
			return sString;
		}
	}
}
