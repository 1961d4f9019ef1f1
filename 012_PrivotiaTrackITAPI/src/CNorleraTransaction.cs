/*
 * Wraps a SqlTransaction so it can be passed wherever a SqlTransaction is expected, and forwards
 * Commit and Rollback to it.
 */
using System.Data.SqlClient;

namespace Privotia.TrackITAPI
{
	public class CNorleraTransaction
	{
		// Members
		protected SqlTransaction m_Transaction;
		// Properties
		public SqlTransaction Transaction { get { return m_Transaction; } }

		/// <summary>
		/// Converting a null wrapper throws, which is why CNorleraCommand checks for null before
		/// converting.
		/// </summary>
		public static implicit operator SqlTransaction(CNorleraTransaction trsPro)
		{
			return trsPro.m_Transaction;
		}

		public CNorleraTransaction(SqlTransaction trsTransaction)
		{
			m_Transaction = trsTransaction; // Our wrapper, insert methods as needed
		}

		public void Commit() { m_Transaction.Commit(); }

		public void Rollback() { m_Transaction.Rollback(); }
	}
}
