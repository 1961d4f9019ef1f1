/*
 * Caches employee rates, task prorating and each project's default transaction-billable flag, each
 * in a Hashtable keyed by ID. On a miss, each Retrieve method loads the value from the database
 * through CEmployee, CTask or CProject and stores it. Later calls for the same ID then reuse that
 * value for as long as the CCacheAssignInfo lives. AddCacheRate and AddCacheProrating fill the
 * caches directly instead.
 */
using System.Collections;
using Privotia.Shared;
using Privotia.TrackITAPI;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Holds one employee's wage and charge rate IDs and amounts; every field starts at zero.
	/// </summary>
	public class CCacheRates
	{
		protected TRACKIT_ID m_idWage;
		protected TRACKIT_ID m_idCharge;
		protected double m_dWage;
		protected double m_dCharge;

		public CCacheRates()
		{
			m_idWage	= (TRACKIT_ID)0L;
			m_idCharge	= (TRACKIT_ID)0L;
			m_dWage		= 0.0;
			m_dCharge	= 0.0;
		}

		public TRACKIT_ID WageID
		{
			get
			{
				return m_idWage;
			}
			set
			{
				m_idWage = value;
			}
		}

		public TRACKIT_ID ChargeID
		{
			get
			{
				return m_idCharge;
			}
			set
			{
				m_idCharge = value;
			}
		}

		public double Wage
		{
			get
			{
				return m_dWage;
			}
			set
			{
				m_dWage = value;
			}
		}
		public double Charge
		{
			get
			{
				return m_dCharge;
			}
			set
			{
				m_dCharge = value;
			}
		}
	}

	public class CCacheAssignInfo
	{
		protected Hashtable m_hshRates;
		protected Hashtable m_hshProrating;
		protected Hashtable m_hshTraBillable;

		public CCacheAssignInfo()
		{
			// 101 is only the starting capacity; the tables grow as entries are added.
			m_hshRates	= new Hashtable(101);
			m_hshProrating = new Hashtable (101);
			m_hshTraBillable = new Hashtable();
		}
		


		/// <summary>
		/// Add employee rates to cache
		/// </summary>
		/// <param name="idEmployee"></param>
		/// <param name="idWage"></param>
		/// <param name="idCharge"></param>
		/// <param name="dWage"></param>
		/// <param name="dCharge"></param>
		public CCacheRates AddCacheRate(TRACKIT_ID idEmployee, TRACKIT_ID idWage, TRACKIT_ID idCharge, double dWage, double dCharge)
		{
			CCacheRates crBilling = new CCacheRates();
			
			crBilling.WageID	= idWage;
			crBilling.ChargeID	= idCharge;
			crBilling.Wage		= dWage;
			crBilling.Charge	= dCharge;
			// Hashtable.Add throws if the employee is already cached, including one loaded earlier
			// by RetrieveRates, so call this only for new IDs.
			m_hshRates.Add(idEmployee,crBilling);

			return crBilling;
		}

		/// <summary>
		/// Add task prorating to cache
		/// </summary>
		/// <param name="idTask"></param>
		/// <param name="dProrate"></param>
		public double AddCacheProrating(TRACKIT_ID idTask, double dProrate)
		{
			// Like AddCacheRate, this throws on a task ID that is already cached.
			m_hshProrating.Add(idTask, dProrate);

			return dProrate;
		}

		public CCacheRates RetrieveRates(TRACKIT_ID idEmployee, CNorleraConnection conTI)
		{
			object objRates = m_hshRates[idEmployee];
			CCacheRates crBilling;

			// A null lookup means the key is absent, because every stored value is a CCacheRates
			// object or a boxed double or bool, never null.
			if(objRates == null)
			{
				// Retrieve Rates from the database
				crBilling = new CCacheRates();

				TRACKIT_ID idCharge;
				TRACKIT_ID idWage;
				TRACKIT_ID idTeam;
				double dWage;
				double dCharge;

				// The team ID is fetched along with the rates but is not kept.
				CEmployee.GetTeamAndRatesForEmployee(idEmployee, out idTeam, out idWage, out idCharge, out dWage, out dCharge, conTI);

				crBilling.ChargeID	= idCharge;
				crBilling.WageID	= idWage;
				crBilling.Charge	= dCharge;
				crBilling.Wage		= dWage;

				// Hashtable Add
				m_hshRates.Add(idEmployee, crBilling);
			}
			else
			{
				crBilling = (CCacheRates) objRates;
			}
				
			return crBilling;
		}

		public double RetrieveProrate(TRACKIT_ID idTask, CNorleraConnection conTI)
		{
			object objProrate = m_hshProrating[idTask];
			double dProrate=0;
			if(objProrate == null)
			{
				
				// Retrieve Prorating from the database
				dProrate = CTask.GetProratingForTask(idTask, conTI);
				
				// Hashtable Add
				m_hshProrating.Add(idTask, dProrate);
			}
			else
			{
				// The cached value is a boxed double, so it is unboxed back to double.
				dProrate = (double)objProrate;
			}
			
			return dProrate;
		}

		public bool RetreiveTraBillable(TRACKIT_ID idProject, CNorleraConnection conTI)
		{
			object objIsBillable = m_hshTraBillable[idProject];
			bool bBillable = false;
			if(objIsBillable == null)
			{
				
				// Retrieve default billable flag from the database
				bBillable = CProject.GetDefaultTransBillable(idProject, conTI);
				
				// Hashtable Add
				m_hshTraBillable.Add (idProject, bBillable);
			}
			else
			{
				// The flag is stored boxed by Add, so it is unboxed here; a false flag is cached
				// too and is not fetched again.
				bBillable = (bool)objIsBillable;
			}
			
			return bBillable;
		}
		
	}
}
