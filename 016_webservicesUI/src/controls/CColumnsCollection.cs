/*
 * Keeps an ordered list of CSimpleGridColumn objects on CollectionBase, so callers add, insert,
 * look up and copy columns without casting. Every member hands straight to the inner List, which
 * keeps insertion order and accepts the same column more than once.
 */
using System;
using System.Collections;

namespace webservicesUI.controls
{
	/// <summary>
	/// Typed collection of CSimpleGridColumn objects.
	/// </summary>
	public class CColumnsCollection : CollectionBase
	{
		#region Indexer
		public CSimpleGridColumn this[int index]
		{
			get{return (CSimpleGridColumn)List[index];}
			set{List[index] = value;}
		}
		#endregion

		public void Add(CSimpleGridColumn sgcColumn)
		{
			List.Add(sgcColumn);
		}

		public void Insert(int index, CSimpleGridColumn sgcColumn)
		{
			List.Insert(index, sgcColumn);
		}

		public void Remove(CSimpleGridColumn sgColumn)
		{
			List.Remove(sgColumn);
		}

		public bool Contains(CSimpleGridColumn sgcColumn)
		{
			return List.Contains(sgcColumn);
		}

		public int IndexOf(CSimpleGridColumn sgcColumn)
		{
			return List.IndexOf(sgcColumn);
		}

		public void CopyTo(CSimpleGridColumn[] array, int index)
		{
			List.CopyTo(array, index);
		}
	}
}
