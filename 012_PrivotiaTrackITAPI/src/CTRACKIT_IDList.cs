using System;
using System.Collections;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// An ordered list of record IDs, as read from an ID list request or a SELECT ID query.
	/// </summary>
	[Serializable]
	public class CTRACKIT_IDList : CollectionBase
	{
		public CTRACKIT_IDList()
		{
		}

		public TRACKIT_ID this[int iIndex]
		{
			get
			{
				return (TRACKIT_ID)List[iIndex];
			}
			set
			{
				List[iIndex] = value;
			}
		}

		public int Add(TRACKIT_ID idItem)
		{
			return List.Add(idItem);
		}
	}
}
