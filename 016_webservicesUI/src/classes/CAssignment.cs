/*
 * Declares an empty public class whose only member is a parameterless constructor that does
 * nothing.
 */
using System.Web;
using Privotia.Shared;
using Privotia.TrackIt;

namespace webservicesUI.classes
{
	public class CAssignment
	{
		public CAssignment()
		{

		}
	}
}
