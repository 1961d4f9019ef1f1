/*
 * Loads the site's chosen words for entities, statuses and billing modes from the first row of the
 * PREFS table into a list of tag/value pairs, then stores the object in session under
 * "CustomTerminology". The static EmbedTerminology and GetTerminology read that session entry.
 * LoadIntoSessionState must therefore have run earlier in the session; otherwise the lookup gives
 * null and the property access throws.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
namespace webservicesUI.classes
{
	/// <summary>
	/// Serializable so the object can be kept in session state that serializes its contents; the
	/// list items are Serializable too.
	/// </summary>
	[Serializable]
	public class CCustomTerminology
	{
		/// <summary>
		/// After loading, holds 65 items: 34 under the long tags, then 31 copies under short codes.
		/// </summary>
		protected ArrayList m_alCustomTerminologies = null;
		/// <summary>
		/// Position i is paired with the i-th item added in LoadIntoSessionState, so both orders
		/// must be kept in step. There are 31 codes for 34 items, so the three billing words get no
		/// short code.
		/// </summary>
		static readonly string[] s_asCodes = { "<E>", "<ES>", "<EG>", "<EGS>", "<T>", "<TS>", "<TG>", "<TGS>", "<P>", "<PS>", "<PG>", "<PGS>", "<C>", "<CS>", "<I>", "<IS>",
			"<X>", "<XS>", "<N>", "<NS>", "<R>", "<RS>", "<VAT>", "<VAT1>", "<VAT2>", "<PSE>", "<PSQ>", "<PSA>", "<PSR>", "<PST>", "<PSF>" };

		public CCustomTerminology()
		{
			// 30 is only a starting capacity; the list grows past it.
			m_alCustomTerminologies = new ArrayList(30);
		}

		/// <summary>
		/// Hands out the live list, so changes made by callers show up in later lookups.
		/// </summary>
		public ArrayList CustomTerminologies
		{
			get {
				return m_alCustomTerminologies;
			}
		}

		public void LoadIntoSessionState(object objSessionToken)
		{			
			HttpSessionState sessionState = HttpContext.Current.Session;
			// An empty PREFS result fails on Rows[0], and a NULL column fails the string cast; in
			// either case the session entry is never set.
			CDataTable prefsTable = new CDataTable(CDataWrapper.ExecuteQuery("SELECT * FROM PREFS", objSessionToken));
			DataRow prefsRow = prefsTable.Rows[0];
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_EMPLOYEE , (string) prefsRow["ITEEMP"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_EMPLOYEES, (string) prefsRow["ITEEMPS"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_TEAM, (string) prefsRow["ITETEA"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_TEAMS, (string) prefsRow["ITETEAS"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_TASK, (string) prefsRow["ITETAS"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_TASKS, (string) prefsRow["ITETASS"]));
			// Group words are built from the singular, e.g. "Job" becomes "Job Group" and "Job
			// Groups".
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_TASK_GROUP, (string) prefsRow["ITETAS"] + " Group"));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_TASK_GROUPS, (string) prefsRow["ITETAS"] + " Groups"));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT, (string) prefsRow["ITEPRO"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECTS, (string) prefsRow["ITEPROS"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT_GROUP, (string) prefsRow["ITEPRO"] + " Group"));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT_GROUPS, (string) prefsRow["ITEPRO"] + " Groups"));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_CLIENT, (string) prefsRow["ITECLI"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_CLIENTS, (string) prefsRow["ITECLIS"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_RECEIVABLE, (string) prefsRow["ITEREC"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_RECEIVABLES, (string) prefsRow["ITERECS"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_EXPENSE, (string) prefsRow["ITEEXP"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_EXPENSES, (string) prefsRow["ITEEXPS"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_REGION, (string) prefsRow["ITEREG"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_REGIONS, (string) prefsRow["ITEREGS"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_RATE, (string) prefsRow["ITERAT"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_RATES, (string) prefsRow["ITERATS"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_VAT, (string) prefsRow["ITEVAT"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_VATCOL1, (string) prefsRow["ITEVATCOL1"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_VATCOL2, (string) prefsRow["ITEVATCOL2"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT_STATUS_ESTIMATE, (string) prefsRow["STAEST"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT_STATUS_QUOTATION, (string) prefsRow["STAQUO"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT_STATUS_ACTIVE, (string) prefsRow["STAACT"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT_STATUS_REJECTED, (string) prefsRow["STAREJ"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT_STATUS_TERMINATED, (string) prefsRow["STATER"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT_STATUS_FINISHED, (string) prefsRow["STAFIN"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT_BILLING_FIXED_COST, (string) prefsRow["BBYFIX"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT_BILLING_ACTUAL_HOURS, (string) prefsRow["BBYACT"]));
			m_alCustomTerminologies.Add(new CCustomTerminologyItem(Privotia.Shared.CONSTANTS.CT_TAG_PROJECT_BILLING_ESTIMATED_HOURS, (string) prefsRow["BBYEST"]));
			// The same words under the short codes that the SECURITY names and this site's code use ("<CS>", "<EG>", ...), in the order above.
			for (int i = 0, iCodes = s_asCodes.Length; i < iCodes; i++)
				m_alCustomTerminologies.Add(new CCustomTerminologyItem(s_asCodes[i], ((CCustomTerminologyItem) m_alCustomTerminologies[i]).Value));
			// Stores this instance itself; each call appends to the list rather than clearing it.
			sessionState["CustomTerminology"] = this;
		}

		public static string EmbedTerminology(string sString)
		{
			// Null passes through unchanged, before any session lookup.
			if(sString == null) {
				return null;
			}
			string sStringReplaced = sString;
			ArrayList alCustomTerminologies = ((CCustomTerminology) HttpContext.Current.Session["CustomTerminology"]).CustomTerminologies;
			// Replaces every occurrence of each tag in list order, each pass working on the result
			// of the last, so a value that contains a later tag is itself replaced. For example,
			// with "<CS>" set to "Customers", "Add <CS>" gives "Add Customers".
			for(int i = 0, iMax = alCustomTerminologies.Count; i < iMax; i++) {
				CCustomTerminologyItem ctiCustomTerminology = (CCustomTerminologyItem) alCustomTerminologies[i];
				sStringReplaced = sStringReplaced.Replace(ctiCustomTerminology.Tag, ctiCustomTerminology.Value);
			}
			return sStringReplaced;
		}
		public static string GetTerminology(string sTag)
		{
			ArrayList alCustomTerminologies = ((CCustomTerminology) HttpContext.Current.Session["CustomTerminology"]).CustomTerminologies;
			for(int i = 0, iMax = alCustomTerminologies.Count; i < iMax; i++) {
				CCustomTerminologyItem ctiCustomTerminology = (CCustomTerminologyItem) alCustomTerminologies[i];
				// Exact, case-sensitive match; the first item with the tag wins, and an unknown
				// tag yields "" rather than null.
				if(ctiCustomTerminology.Tag == sTag) {
					return ctiCustomTerminology.Value;
				}
			}
			return "";
		}
	}
}
