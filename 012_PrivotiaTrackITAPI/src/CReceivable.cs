/*
 * Stores receivable (invoice) records and their linked transactions, expenses and payments from
 * XML, reads them back as XML, deletes them, posts them and works out the balance still owed. Save
 * reads the whole request with a single reader. Each receivable element is inserted or updated,
 * and the child elements that follow it are applied to the most recent receivable id. A receivable
 * flagged POST is posted when the next receivable starts or once the stream ends. Each write
 * method builds one SQL batch, often with audit SQL chosen by siState.AuditLevel, and runs it in a
 * single ExecuteNonQuery on siState.Connection. CalculateTotal uses the same row selection as
 * Post, so an unposted total previews what Post would link.
 */
using System;
using System.Xml;
using System.Data;
using Privotia.Shared;
using Privotia;

namespace Privotia.TrackITAPI 
{
	/// <summary>
	/// All working members are static and take a CStateInfo that supplies the connection and the
	/// audit level.
	/// </summary>
	public class CReceivable : CTrackITAPIBO
	{
		public CReceivable() {} // constructor
		
		#region SAVE
		/// <summary>
		/// Returns drList as XML, with one insert or update result for each receivable element;
		/// payment results are nested inside the result of the receivable they belong to.
		/// </summary>
		[WMSupport]
		public static string Save(string sXml, CStateInfo siState)
		{
			string						sNumber = "";
			TRACKIT_ID					idReceivable;
			TRACKIT_ID					idProject =	TRACKIT_ID.None;
			DateTime					dInvoiceDate;
			DateTime					dFrom = DateTime.Now;
			DateTime					dTo = DateTime.Now;
			string						sAttention;
			string						sDescription;
			string						sContact;
			string						sClientDescription;
			string						sExtra1;
			string						sExtra2;
			string						sTrackITOutsideSystem;
			bool						bArchive;
			bool						bHide;
			CDBResultList				drList = new CDBResultList();
			CDBResult					dr = null;
			CNorleraXmlTextReader			xtrTemp = new CNorleraXmlTextReader(sXml);
	
			drList.ElementName = CONSTANTS.XMLTAG_RECEIVABLES;
			idReceivable = TRACKIT_ID.None;
			idProject = TRACKIT_ID.None;

			// Carries the POST flag of the receivable just read until its child elements have been
			// handled. That happens either when the next receivable element starts or after the
			// loop ends.
			bool bRollPrevInvoice = false;
			while ( xtrTemp.Read() )
			{
				if ((xtrTemp.NodeType == XmlNodeType.Element) && (xtrTemp.Name == CONSTANTS.XMLTAG_RECEIVABLE))
				{
					if (bRollPrevInvoice == true)
					{
						// Must run before the assignments below, because it still needs the
						// previous receivable's id, project, dates and number.
						Post(idReceivable, idProject, dFrom, dTo, sNumber, siState);
					}

					idReceivable = xtrTemp.GetAttID("ID");
					idProject = xtrTemp.GetAttID("PROJECT");
					dInvoiceDate = xtrTemp.GetAttDate("DATE");
					sNumber = xtrTemp["NUMBER"];
					dFrom = xtrTemp.GetAttDate("FROM");
					dTo = xtrTemp.GetAttDate("TO");
					sAttention = xtrTemp["ATT"];
					sDescription = xtrTemp["DESC"];
					sContact = xtrTemp["CONTACT"];
					sClientDescription = xtrTemp["CLIDESC"];
					sExtra1 = xtrTemp["EXTRA1"];
					sExtra2 = xtrTemp["EXTRA2"];
					bArchive = xtrTemp.GetAttBool("ARCHIVE");
					sTrackITOutsideSystem = xtrTemp["OUTSIDE"];
					bHide = xtrTemp.GetAttBool("HIDE");			
					// An empty POST value leaves posting off; any other value is parsed as a bool.
					if (xtrTemp["POST"] != "")
					{
						bRollPrevInvoice = xtrTemp.GetAttBool("POST");
					}
					else
					{
						bRollPrevInvoice = false;
					}

					// Only TRACKIT_ID.New inserts; any other id, None included, goes to Update.
					// Insert returns the newly reserved id, so the child elements that follow link
					// to the real row.
					if ( idReceivable == TRACKIT_ID.New )
					{	
						// INSERT Receivable
						idReceivable = Insert(idProject,
												dInvoiceDate,
												sNumber,
												dFrom,
												dTo,
												sAttention,
												sDescription,
												sContact,
												sClientDescription,
												sExtra1,
												sExtra2,
												bArchive,
												sTrackITOutsideSystem,
												bHide,
												siState);

						// dr stays set after this element so that a later PAYMENTS element can add
						// its results beneath this receivable.
						dr = new CDBResult(idReceivable);
						drList.AddInsertResult(dr);
					}
					else
					{
						// UPDATE Receivable
						Update(idReceivable, 
								idProject, 
								dInvoiceDate, 
								sNumber,
								dFrom,
								dTo, 
								sAttention,
								sDescription, 
								sContact, 
								sClientDescription, 
								sExtra1,
								sExtra2,
								bArchive, 
								sTrackITOutsideSystem,
								bHide,
								siState);

						dr = new CDBResult(idReceivable);
						drList.AddUpdateResult(dr);
					}
				}

				// Save Common Data
				CXmlGeneral.ParseAdditionalInfo(xtrTemp, idReceivable, CONSTANTS.LINKTYPE_INVOICE, dr, siState);

				// Save Transaction IDs
				if ((xtrTemp.NodeType == XmlNodeType.Element) && (xtrTemp.Name == CONSTANTS.XMLTAG_INVTRANS))
				{
					// ReadOuterXml returns the element with its ID children and moves the reader
					// past it. SaveSelectedEntries then replaces the whole INVTRANS link list with
					// these ids.
					SaveSelectedEntries(idReceivable, xtrTemp.ReadOuterXml(), "INVTRANS", siState);
				}

				// Save Expense IDs
				if ((xtrTemp.NodeType == XmlNodeType.Element) && (xtrTemp.Name == CONSTANTS.XMLTAG_INVEXP))
				{
					SaveSelectedEntries(idReceivable, xtrTemp.ReadOuterXml(), "INVEXP", siState);
				}

				// Save Payments
				if ((xtrTemp.NodeType == XmlNodeType.Element) && (xtrTemp.Name == CONSTANTS.XMLTAG_PAYMENTS ))
				{
					// Payments are inserted or updated against the current receivable, and their
					// result list is nested in that receivable's result.
					dr.DBResults.Add(SavePayments(idReceivable, xtrTemp.ReadOuterXml(), siState));
				}

				// Delete Payments
				if ((xtrTemp.NodeType == XmlNodeType.Element) && (xtrTemp.Name == CONSTANTS.XMLTAG_PAYMENTS_DELETED ))
				{
					CTRACKIT_IDList tidlist = CTrackITAPIBO.ParseIDSchema(xtrTemp.ReadOuterXml());

					// Each listed payment id is deleted in its own batch through DeletePayment.
					for (int i = 0; i < tidlist.Count; i++) {DeletePayment(tidlist[i], siState);}
				}
			} //CLOSE - While
			// The reader is closed before the final post, which only needs the values already
			// captured.
			xtrTemp.Close();

			// Roll Prev Invoice
			if (bRollPrevInvoice == true)
			{
				// Posts the last receivable in the stream, since no following element triggered
				// the check inside the loop.
				Post(idReceivable, idProject, dFrom, dTo, sNumber, siState);
			}

			return drList.ToXMLDocument();
		} // CLOSE - Save()
		
		
		/// <summary>
		/// Insert 
		/// </summary>
		public static TRACKIT_ID Insert(TRACKIT_ID idProject,
			DateTime dDate,
			string sNumber,
			DateTime dFrom,
			DateTime dTo,
			string sAttention,
			string sDescription,
			string sContact,
			string sClientDescription,
			string sExtra1,
			string sExtra2,
			bool bArchive,
			string sOutside,
			bool bHide,
			CStateInfo siState )
		{
			CStringBuilderSQL	sb = new CStringBuilderSQL();
			CNorleraConnection		connection = siState.Connection;
			
			// Rejects a missing project before an id is reserved, so a failed validation uses no
			// id.
			ValidateData(idProject);

			// Reserve the next ID
			TRACKIT_ID			idReceviable = CDatabase.GetNextID("INVOICE", connection);
			
			string				sID = idReceviable.ToString();
			
			// Values are positional, so the order of the appends must match the INVOICE column
			// order. Each separator closes the previous quoted value and opens the next one.
			sb.Append("INSERT INTO INVOICE VALUES (", sID);
			sb.Append(",",idProject);					// PROJECT
			sb.Append(",'",dDate);						// Date
			sb.Append("','",sNumber);					// NUMBER			
			// AMOUNT is written unquoted as 0 and POST as false; a new receivable starts with no
			// amount and unposted, and Post sets POST later.
			sb.Append("',",0);							// AMOUNT			
			sb.Append(",'",dFrom);						// From
			sb.Append("','",dTo);						// To
			sb.Append("','",sAttention);				// ATT
			sb.Append("','",sDescription);				// DESC
			sb.Append("','",sContact);					// CONTACT
			sb.Append("','",sClientDescription);		// CLIDESC
			sb.Append("','",false);						// POST
			sb.Append("','",sExtra1);					// EXTRA1
			sb.Append("','",sExtra2);					// EXTRA2
			sb.Append("','",bArchive);					// ARCHIVE
			sb.Append("','",sOutside);					// OUTSIDE
			sb.Append("','",bHide);						// HIDE
			sb.Append("');");
			
			// The audit SQL is appended to the same batch, so the insert and its audit row are
			// sent in one ExecuteNonQuery.
			if (siState.AuditLevel >= AUDIT_LEVEL.HIGH)
			{
				CAuditTrail.BuildSqlForAddAuditInsert("Receivables", sID, sNumber, sb, siState);
			}

			connection.ExecuteNonQuery(sb.ToString());
			return idReceviable;	
		} // CLOSE - Insert()
		
		
		/// <summary>
		/// Update
		/// </summary>
		public static bool Update(TRACKIT_ID idReceivable,
			TRACKIT_ID idProject, 
			DateTime dDate,
			string sNumber,
			DateTime dFrom,
			DateTime dTo,
			string sAttention,
			string sDescription,
			string sContact,
			string sClientDescription,
			string sExtra1,
			string sExtra2,
			bool bArchive,
			string sOutside,
			bool bHide,
			CStateInfo siState)
		{
			CStringBuilderSQL	sb = new CStringBuilderSQL();
			CNorleraConnection		connection = siState.Connection;
			
			// Same project check as Insert; an update whose project is None throws before any SQL
			// runs.
			ValidateData(idProject);
			
			string				sReceivable = idReceivable.ToString();
			
			// AMOUNT and POST are not in the SET list, so an update keeps the stored amount and
			// posted state. DATE, FROM, TO and DESC are bracketed because they are SQL keywords.
			sb.Append("UPDATE INVOICE SET ");
			sb.Append("PROJECT=",idProject);			// PROJECT
			sb.Append(",[DATE]='",dDate);				// Date
			sb.Append("',NUMBER='",sNumber);			// NUMBER			
			sb.Append("',[FROM]='",dFrom);				// FROM			
			sb.Append("',[TO]='",dTo);					// TO			
			sb.Append("',ATT='",sAttention);			// ATT
			sb.Append("',[DESC]='",sDescription);		// DESC
			sb.Append("',CONTACT='",sContact);			// CONTACT
			sb.Append("',CLIDESC='",sClientDescription);// CLIDESC
			sb.Append("',EXTRA1='",sExtra1);			// EXTRA1
			sb.Append("',EXTRA2='",sExtra2);			// EXTRA2
			sb.Append("',ARCHIVE='",bArchive);			// ARCHIVE
			sb.Append("',OUTSIDE='",sOutside);			// OUTSIDE
			sb.Append("',HIDE='",bHide);				// HIDE
			// If no row has this ID the statement changes nothing, and the method still returns
			// true.
			sb.Append("' WHERE ID=",sReceivable);  
			sb.Append(";");
			
			if ( siState.AuditLevel >= AUDIT_LEVEL.HIGH )
			{
				CAuditTrail.BuildSqlForAddAuditUpdate("Receivables", sReceivable, sb, siState);
			}

			connection.ExecuteNonQuery(sb.ToString());
			return true;
		} // CLOSE - Update()
		
		/// <summary>
		/// Only TRACKIT_ID.None is rejected. New and any other id pass, and the message is filled
		/// with the project and receivable tag names.
		/// </summary>
		internal static void ValidateData(TRACKIT_ID idProject)
		{
			if (idProject == TRACKIT_ID.None) 
			{
				throw new CTIAPIException(string.Format(CTIResource.GetString("IDS_VALIDATE_CHOICE"), CONSTANTS.CT_TAG_PROJECT, CONSTANTS.CT_TAG_RECEIVABLE), 1000);
			}
		}

		#endregion
		
		#region DELETE		
		/// <summary>
		/// Each id in the request is deleted one at a time. The method returns an empty string
		/// whatever was deleted.
		/// </summary>
		[WMSupport]
		public static string Delete(string sXml, CStateInfo siState)
		{
			CTRACKIT_IDList		tolist;
			tolist = CTrackITAPIBO.ParseIDSchema(sXml);
			
			for (int i = 0; i < tolist.Count; i++)
			{ 
				Delete(tolist[i], siState);
			}
		
			return "";
		} // CLOSE - Delete()
		
		/// <summary>
		/// A New id or an id with no INVOICE row returns true without running SQL, so deleting the
		/// same receivable twice is harmless.
		/// </summary>
		public static bool Delete(TRACKIT_ID idItem, CStateInfo siState)
		{
			if ((idItem == TRACKIT_ID.New) || (!ObjectExists("INVOICE", idItem, siState)))
			{
				return true;
			}
			
			CStringBuilderSQL sb = new CStringBuilderSQL();

			string sReceivableID = idItem.ToString();

			// Delete the Receivable
			sb.Append("DELETE ");
			// The invoice row and its payments are removed in the same batch as the link cleanup
			// below.
			sb.Append("FROM INVOICE WHERE ID=",sReceivableID);
			sb.Append(";DELETE FROM PAYMENT WHERE INVOICE=",sReceivableID);

			// Change the transaction back and un-update all expenses from the invoice
			sb.Append(";UPDATE TRANS SET BILLED='F' WHERE ID IN (SELECT TRANS FROM INVTRANS WHERE INVOICE=",sReceivableID);
			sb.Append(");");
			sb.Append("UPDATE ACTEXP SET BILLED='F' WHERE ID IN (SELECT EXPENSE FROM INVEXP WHERE INVOICE=",sReceivableID);
			sb.Append(");");
			// The link rows are deleted only after the two UPDATEs above, because their subqueries
			// read INVTRANS and INVEXP to find which transactions and expenses to mark unbilled
			// again.
			sb.Append("DELETE FROM INVTRANS WHERE INVOICE=",sReceivableID);
			sb.Append(";DELETE FROM INVEXP WHERE INVOICE=",sReceivableID);
			sb.Append(";");

			// Delete all common data, if any
			CSQL.BuildSQLForAdditionalInfoDelete(idItem, CONSTANTS.LINKTYPE_INVOICE, sb, siState);

			// Deletes are audited from MEDIUM upward, whereas inserts and updates in this class
			// need HIGH.
			if (siState.AuditLevel >= AUDIT_LEVEL.MEDIUM)
			{
				CAuditTrail.BuildSqlForAddAuditDelete("Receivables", sReceivableID, sb, siState);
			}
			
			siState.Connection.ExecuteNonQuery(sb.ToString());

			return true;
		} // CLOSE - Delete()
		#endregion
		
		#region GET INFO
		
		[WMSupport(Transacted=false,  ValidateXml=true)]
		public static string GetInfo(string sXml, CStateInfo siState)
		{
			CNorleraConnection		connection = siState.Connection;
			CStringBuilderSQL	sbRowSQL = new CStringBuilderSQL();
			CStringBuilderXML	sbXml = new CStringBuilderXML(false);
			TRACKIT_ID			idReceivableID;

			// The request carries a single receivable id, which the query below looks up.
			idReceivableID = CTrackITAPIBO.ParseGetInfoSchema(sXml);

			sbRowSQL.Append("SELECT * ");
			sbRowSQL.Append("FROM INVOICE WHERE ID=",idReceivableID);
			
			CNorleraDataReader	dr = connection.ExecuteReader(sbRowSQL.ToString());

			try
			{
				//There should only be one item.
				if (dr.Read())
				{
					// The attributes echo the INVOICE columns; POST, ARCHIVE and HIDE are read as
					// raw strings rather than parsed booleans.
					sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_RECEIVABLE);
					sbXml.Append(" ID=\"",idReceivableID);
					sbXml.Append("\" PROJECT=\"",dr.GetID("PROJECT"));
					sbXml.Append("\" DATE=\"",dr.GetDate("DATE"));					
					sbXml.Append("\" NUMBER=\"",dr.GetString("NUMBER"));
					sbXml.Append("\" AMOUNT=\"",dr.GetDouble("AMOUNT"));
					sbXml.Append("\" FROM=\"",dr.GetDate("FROM"));
					sbXml.Append("\" TO=\"",dr.GetDate("TO"));
					sbXml.Append("\" ATT=\"",dr.GetString("ATT"));
					sbXml.Append("\" DESC=\"",dr.GetString("DESC"));
					sbXml.Append("\" CONTACT=\"",dr.GetString("CONTACT"));
					sbXml.Append("\" CLIDESC=\"",dr.GetString("CLIDESC"));
					sbXml.Append("\" POST=\"",dr.GetString("POST"));
					sbXml.Append("\" EXTRA1=\"",dr.GetString("EXTRA1"));
					sbXml.Append("\" EXTRA2=\"",dr.GetString("EXTRA2"));
					sbXml.Append("\" ARCHIVE=\"",dr.GetString("ARCHIVE"));					
					sbXml.Append("\" OUTSIDE=\"",dr.GetString("OUTSIDE"));					
					sbXml.Append("\" HIDE=\"",dr.GetString("HIDE"));					
					sbXml.Append("\">");					
					// Closed before the follow-up queries on the same connection run; the finally
					// block closes it again on every path.
					dr.Close();
					
					// GET COMMON DATA
					CXmlGeneral.BuildXMLForCommonData(idReceivableID, CONSTANTS.LINKTYPE_INVOICE, TRACKIT_ID.None, sbXml, siState);

					// TRANSACTIONS
					BuildXmlForSelectedEntries(idReceivableID, "INVTRANS", "TRANS", CONSTANTS.XMLTAG_INVTRANS, sbXml, siState);

					// EXPENSES
					BuildXmlForSelectedEntries(idReceivableID, "INVEXP", "EXPENSE", CONSTANTS.XMLTAG_INVEXP, sbXml, siState);

					// PAYMENTS
					BuildXmlForPayments(idReceivableID, sbXml, siState);

					// The common data, transaction, expense and payment sections are nested inside
					// the receivable element, in that order.
					sbXml.AppendEndTag(CONSTANTS.XMLTAG_RECEIVABLE);
				}
				else
				{
					// No Data Found.
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
				}
			}
			catch(Exception e)
			{
				// Every failure, including the not-found case, is rethrown as a CTIAPIException
				// that keeps only the message.
				throw new CTIAPIException(e.Message);
			}			
			finally
			{
				dr.Close();
			}

			return sbXml.ToString();
		} // CLOSE - GetInfo()
		
		/// <summary>
		/// Replaces all links of one receivable in sTable (INVTRANS or INVEXP from Save): existing
		/// rows are deleted, then one row is inserted for each listed id. An empty list just clears
		/// the links.
		/// </summary>
		internal static void SaveSelectedEntries(TRACKIT_ID idReceivable, string sXml, string sTable, CStateInfo siState)
		{
			CStringBuilderSQL sb = new CStringBuilderSQL();
			string sReceivable = idReceivable.ToString();

			// Delete any previous entries
			sb.Append("DELETE FROM ");
			sb.Append( sTable );
			sb.Append( " WHERE INVOICE=", sReceivable );
			sb.Append( ";" );
			// The delete and all the inserts go into one batch, so the old links are removed
			// before the new ones are added.
			CTRACKIT_IDList tlist = CTrackITAPIBO.ParseIDSchema(sXml);

			for (int i = 0; i < tlist.Count; i++)
			{
				sb.Append("INSERT INTO ");
				sb.Append( sTable );
				sb.Append( " VALUES (", sReceivable );
				sb.Append( ",", tlist[i] );
				sb.Append( ");" );
			}
			siState.Connection.ExecuteNonQuery(sb.ToString());
		}

		/// <summary>
		/// Writes an sTagName element holding one ID child for each linked row. For example,
		/// transactions 5 and 9 linked in INVTRANS give two ID children, and no links give an empty
		/// element.
		/// </summary>
		internal static void BuildXmlForSelectedEntries(TRACKIT_ID idReceivable, string sTable, string sColumn, string sTagName, CStringBuilderXML sbXml, CStateInfo siState)
		{
			CStringBuilderSQL sb = new CStringBuilderSQL();

			sb.Append("SELECT ");
			sb.Append( sColumn );
			sb.Append( " FROM " );
			sb.Append( sTable );
			sb.Append( " WHERE INVOICE=", idReceivable );

			CNorleraDataReader drIDs = siState.Connection.ExecuteReader(sb.ToString());

			sbXml.AppendStartTag(sTagName);

			while (drIDs.Read())
			{
				sbXml.AppendStartTag(CONSTANTS.XMLTAG_ID);
				sbXml.Append(drIDs.GetID(sColumn).ToString());
				sbXml.AppendEndTag(CONSTANTS.XMLTAG_ID);
			}
			// Closed before the end tag is written, so the connection's reader is released as soon
			// as all rows are read.
			drIDs.Close();
			sbXml.AppendEndTag(sTagName);
		}

		/// <summary>
		/// Lists the receivable's payments in date order, each as a self-closing element with its
		/// id, amount, date and check number.
		/// </summary>
		internal static void BuildXmlForPayments(TRACKIT_ID idReceivable, CStringBuilderXML sbXml, CStateInfo siState)
		{
			CStringBuilderSQL sb = new CStringBuilderSQL();

			sb.Append("SELECT * FROM PAYMENT WHERE INVOICE=", idReceivable);
			sb.Append(" ORDER BY [DATE]");

			sbXml.AppendStartTag(CONSTANTS.XMLTAG_PAYMENTS);

			CNorleraDataReader drIDs = siState.Connection.ExecuteReader(sb.ToString());

			while (drIDs.Read())
			{
				sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_PAYMENT);
				sbXml.Append(" ID=\"", drIDs.GetID("ID"));
				sbXml.Append("\" AMOUNT=\"", drIDs.GetDouble("AMOUNT"));
				sbXml.Append("\" DATE=\"", drIDs.GetDate("DATE"));
				sbXml.Append("\" CHECKNO=\"", drIDs.GetString("CHECKNO"));
				sbXml.Append("\"/>");
			}
			drIDs.Close();
			sbXml.AppendEndTag(CONSTANTS.XMLTAG_PAYMENTS);
		}

		/// <summary>
		/// Parses the PAYMENTS fragment. A New payment is inserted for this receivable; any other
		/// id is updated and reassigned to this receivable. The returned list is nested in the
		/// receivable's result by Save.
		/// </summary>
		public static CDBResultList SavePayments(TRACKIT_ID idReceivable, string sXml, CStateInfo siState)
		{
			CDBResultList		drList = new CDBResultList();
			drList.ElementName = CONSTANTS.XMLTAG_PAYMENTS;
			
			CDBResult			 dr = null;
			
			TRACKIT_ID			 idPayment;
			double				 dAmount;
			DateTime			 dPaymentDate;
			string				 sCheckNo;
			
			// Create a DataReader on the string
			CNorleraXmlTextReader		xtrTemp = new CNorleraXmlTextReader(sXml);

			while ( xtrTemp.Read() )
			{
				// Matches on the element name, unlike Save, which also checks the node type.
				if (xtrTemp.Name == CONSTANTS.XMLTAG_PAYMENT)
				{	
					//get the values off of the data reader
					idPayment = xtrTemp.GetAttID("ID");
					dAmount	= xtrTemp.GetAttDouble("AMOUNT");				
					dPaymentDate = xtrTemp.GetAttDate("DATE");					
					sCheckNo = xtrTemp["CHECKNO"];

					if (idPayment == TRACKIT_ID.New)
						{							
							// INSERT Payment
							idPayment = InsertPayment(idReceivable,
													dAmount,
													dPaymentDate,
													sCheckNo,
													siState);

							dr = new CDBResult(idPayment);
							drList.AddInsertResult(dr);
						}
						else 
						{
							UpdatePayment(idPayment, 
										idReceivable,
										dAmount, 
										dPaymentDate,								
										sCheckNo,
										siState);
							dr = new CDBResult(idPayment);
							drList.AddUpdateResult(dr);							
						}
				}
			} //CLOSE - While
			xtrTemp.Close();
			return drList;
		}

		/// <summary>
		/// Reserves the next PAYMENT id and inserts the values in the order id, invoice, amount,
		/// date and check number. At HIGH audit level the check number describes the audit entry.
		/// </summary>
		public static TRACKIT_ID InsertPayment(TRACKIT_ID idInvoice,
											double dAmount,
											DateTime dDate,
											string sCheckno,
											CStateInfo siState)
		{
			CStringBuilderSQL	sb = new CStringBuilderSQL();
			CNorleraConnection		connection = siState.Connection;

			// Reserve the next ID
			TRACKIT_ID			idPayment = CDatabase.GetNextID("PAYMENT", connection);

			string				sID = idPayment.ToString();
			
			sb.Append("INSERT INTO PAYMENT VALUES (", sID);
			sb.Append(",",idInvoice);			
			sb.Append(",",dAmount);
			sb.Append(",'",dDate);
			sb.Append("','",sCheckno);			
			sb.Append("');");
			
			if (siState.AuditLevel >= AUDIT_LEVEL.HIGH) 
			{ 
				CAuditTrail.BuildSqlForAddAuditInsert("Payment", sID, sCheckno, sb, siState);
			}

			connection.ExecuteNonQuery(sb.ToString());
			return idPayment;	
		}

		/// <summary>
		/// Rewrites every column of the payment, INVOICE included, so a payment can be moved to the
		/// receivable that is being saved.
		/// </summary>
		public static bool UpdatePayment(TRACKIT_ID idPayment,
										TRACKIT_ID idInvoice, 
										double dAmount,
										DateTime dDate,
										string sCheckno,
										CStateInfo siState)
		{
			CStringBuilderSQL	sb = new CStringBuilderSQL();
			CNorleraConnection		connection = siState.Connection;
			string				sPayment = idPayment.ToString();
			
			sb.Append("UPDATE PAYMENT SET ");
			sb.Append("INVOICE=",idInvoice);			
			sb.Append(",AMOUNT=",dAmount);
			sb.Append(",[DATE]='",dDate);
			sb.Append("',CHECKNO='",sCheckno);
			sb.Append("' WHERE ID=",sPayment);  
			sb.Append(";");
			
			if (siState.AuditLevel >= AUDIT_LEVEL.HIGH) 
			{ 
				CAuditTrail.BuildSqlForAddAuditUpdate("Payment", sPayment, sb, siState);
			}

			connection.ExecuteNonQuery(sb.ToString());
			return true;
		}
	
		/// <summary>
		/// Unlike Delete for receivables, there is no existence check; an unknown id deletes
		/// nothing, but the audit entry is still added at MEDIUM or above.
		/// </summary>
		public static bool DeletePayment(TRACKIT_ID idItem, CStateInfo siState)
		{
			CStringBuilderSQL	sb = new CStringBuilderSQL();	
			sb.Append("DELETE ");
			sb.Append("FROM PAYMENT WHERE ID=",idItem);
			sb.Append(";");

			if (siState.AuditLevel >= AUDIT_LEVEL.MEDIUM) 
			{ 
				CAuditTrail.BuildSqlForAddAuditDelete("Payment", idItem.ToString(), sb, siState);
			}

			siState.Connection.ExecuteNonQuery(sb.ToString());
			return true;
		}
		#endregion

		/// <summary>
		/// Posts a receivable once. Unless the project bills at fixed cost, it relinks the eligible
		/// transactions and expenses in the date range, marks them billed and then sets POST='T'.
		/// </summary>
		internal static void Post(TRACKIT_ID idReceivable, TRACKIT_ID idProject, DateTime dFrom, DateTime dTo, string sReceivableNumber, CStateInfo siState)
		{
			CNorleraConnection			connection = siState.Connection;
			CStringBuilderSQL		sb = new CStringBuilderSQL();
			CStringBuilderSQL		sbTemp = new CStringBuilderSQL();
			string					sReceivable = idReceivable.ToString();
			string					sProject = idProject.ToString();

			// Is not already posted?
			sbTemp.Append("SELECT COUNT(ID) FROM INVOICE WHERE POST='F' AND ID=",sReceivable);

			// A count of zero means the invoice is already posted or does not exist; either way
			// nothing changes, so posting twice does nothing.
			int	iCount = connection.ExecuteScalarInt(sbTemp.ToString());
			
			if (iCount == 0) 
			{ 
				return;
			}

			// Is the project setup for fixed cost?
			sbTemp.Clear();
			sbTemp.Append("SELECT BILL FROM PROJECT WHERE ID=",sProject);

			// Fixed-cost projects skip all relinking and only get the POST flag and the optional
			// audit entry.
			string sBill = connection.ExecuteScalarString(sbTemp.ToString());

			if (sBill != CONSTANTS.PROJECT_BILLING_FIXED_COST)
			{
				// Remove invoice associations
				sb.Append("DELETE FROM INVTRANS WHERE INVOICE=",sReceivable);
				sb.Append(";DELETE FROM INVEXP WHERE INVOICE=",sReceivable);

				// Add additional rows not yet accounted for.
				sbTemp.Clear();
				// Selects this project's transactions dated from dFrom to dTo, inclusive at both
				// ends, that are unbilled, billable and approved, with ID of at least 100 and not
				// already linked.
				sbTemp.Append("SELECT TRANS.ID FROM TRANS WHERE ID>=100 AND [DATE]>='", dFrom);
				sbTemp.Append("' AND [DATE]<='", dTo);
				sbTemp.Append("' AND BILLED='F' AND BILLABLE='T' AND APPROVED='T' AND PROJECT=",sProject);
				sbTemp.Append(" AND ID NOT IN (SELECT TRANS FROM INVTRANS WHERE INVOICE=", sReceivable);
				sbTemp.Append(")");

				// Mark any entries still listed in the TRANS table that fall between the dates as BILLED.
				
				CNorleraDataReader	drMarkAll = connection.ExecuteReader(sbTemp.ToString());
				TRACKIT_ID		idTemp;
				// Each match adds an INVTRANS link and marks the transaction billed. For example,
				// matching ids 120 and 121 add two INSERTs and two UPDATEs to the batch.
				while (drMarkAll.Read())
				{
					idTemp = drMarkAll.GetID("ID");
					sb.Append("INSERT INTO INVTRANS VALUES (", sReceivable);
					sb.Append(",",idTemp);
					sb.Append(");");
					sb.Append("UPDATE TRANS SET BILLED='T' WHERE ID=",idTemp);
					sb.Append(";");
				}
				// Closed before the expense query runs on the same connection.
				drMarkAll.Close();


				// Mark any entries still listed in the ACTEXP table that fall between the dates as BILLED.
				sbTemp.Clear();
				// Uses the same filter as the transaction query, applied to ACTEXP and the INVEXP
				// links.
				sbTemp.Append("SELECT ID FROM ACTEXP WHERE ID>=100 AND [DATE]>='", dFrom);
				sbTemp.Append("' AND [DATE]<='", dTo);
				sbTemp.Append("' AND BILLED='F' AND BILLABLE='T' AND APPROVED='T' AND PROJECT=",sProject);
				sbTemp.Append(" AND ACTEXP.ID NOT IN (SELECT EXPENSE FROM INVEXP WHERE INVOICE=",sReceivable);
				sbTemp.Append(")");
			
				CNorleraDataReader	drExpenses = connection.ExecuteReader(sbTemp.ToString());
				TRACKIT_ID idExpense;
				
				while (drExpenses.Read())
				{
					idExpense = drExpenses.GetID("ID");
					sb.Append("INSERT INTO INVEXP VALUES (", sReceivable);
					sb.Append(",",idExpense);
					sb.Append(");");
					sb.Append("UPDATE ACTEXP SET BILLED='T' WHERE ID=",idExpense);
					sb.Append(";");
				}
				drExpenses.Close();
			}

			// Mark the receivable as Posted
			sb.Append("UPDATE INVOICE SET POST='T' WHERE ID=",sReceivable);
			sb.Append(";");

			if ( siState.AuditLevel >= AUDIT_LEVEL.HIGH )
			{
				CAuditTrail.BuildSqlForAddAudit("Receivables", sReceivable, string.Format(CTIResource.GetString("IDS_AUDIT_RECEIVABLE_POST"), sReceivableNumber), sb, siState);
			}

			// All deletes, links, billed flags, the post flag and the audit entry run in one
			// batch.
			connection.ExecuteNonQuery(sb.ToString());
		}

		[WMSupport(Transacted=false)]
		public static string CalculateTotal(string sXml, CStateInfo siState)
		{
			CStringBuilderSQL	sbRowSQL = new CStringBuilderSQL();
			CStringBuilderSQL	sbTemp = new CStringBuilderSQL();
			string				sReceivable = CTrackITAPIBO.ParseGetInfoSchema(sXml).ToString();
			CNorleraConnection		connection = siState.Connection;
			
			// Get project ID and dates
			sbTemp.Append("SELECT INVOICE.PROJECT,INVOICE.[FROM],INVOICE.[TO],INVOICE.POST,PROJECT.BILL,PROJECT.COST FROM INVOICE,PROJECT WHERE INVOICE.PROJECT=PROJECT.ID AND INVOICE.ID=",sReceivable);

			// The join with PROJECT means an invoice whose project row is missing is treated the
			// same as a missing invoice.
			CNorleraDataReader	drInvoice = connection.ExecuteReader(sbTemp.ToString());

			if (!drInvoice.Read())
			{
				drInvoice.Close();
				// Returns a bare "0" rather than a RESULTS element when no row is found.
				return "0";
			}

			DateTime dFrom = drInvoice.GetDate("FROM");
			DateTime dTo = drInvoice.GetDate("TO");
			TRACKIT_ID idProject = drInvoice.GetID("PROJECT");
			bool bPosted = drInvoice.GetBool("POST");
			string sBill = drInvoice.GetString("BILL");
			double dCost = drInvoice.GetDouble("COST");
			drInvoice.Close();

			// Subtract payments from total
			sbTemp.Clear();
			sbTemp.Append("SELECT SUM(AMOUNT) FROM PAYMENT WHERE INVOICE=",sReceivable);

			double dPayments = connection.ExecuteScalarDouble(sbTemp.ToString());

			// Is the project setup for fixed cost?
			if ((sBill == CONSTANTS.PROJECT_BILLING_FIXED_COST))
			{
				// Fixed-cost balance is the project COST minus payments; for example, 5000 - 1200
				// returns 3800.
				return BuildXmlForTotalResult(dCost - dPayments);
			}

			// Get multipliers
			sbRowSQL.Clear();
			sbRowSQL.Append("SELECT LABOR,GOODS FROM REGION,CLIENT,PROJECT WHERE PROJECT.CLIENT=CLIENT.ID AND CLIENT.REGION=REGION.ID AND PROJECT.ID=",idProject);

			double dLaborMultiplier;
			double dGoodsMultiplier;

			// Use the regions multipliers if available.
			CNorleraDataReader	drRegion = connection.ExecuteReader(sbRowSQL.ToString());
			if (drRegion.Read())
			{
				// Region percentages become factors; for example, LABOR 15 gives 15/100 + 1 =
				// 1.15.
				dLaborMultiplier = (drRegion.GetDouble("LABOR") / 100) + 1;
				dGoodsMultiplier = (drRegion.GetDouble("GOODS") / 100) + 1;
			}
			else
			{
				// With no region row both factors are 1, leaving the sums unchanged.
				dLaborMultiplier =  dGoodsMultiplier = 1;
			}
			drRegion.Close();

			// Sum total transaction amounts from TRANS table that fall between the dates.
			sbTemp.Clear();
			sbTemp.Append("SELECT SUM(TOTAL*EMPRATE*PRORATE*OTRATE) FROM TRANS WHERE ");	// Add up transaction dollars

			// Once posted, the total uses exactly the transactions Post linked. Before that, it
			// uses the same filter as Post, so it previews what posting would bill.
			if (bPosted)
			{
				sbTemp.Append("ID IN (SELECT TRANS FROM INVTRANS WHERE INVOICE=",sReceivable);
				sbTemp.Append(")");
			}
			else
			{
				sbTemp.Append("ID>=100 AND [DATE]>='", dFrom);
				sbTemp.Append("' AND [DATE]<='",dTo);
				sbTemp.Append("' AND PROJECT=",idProject);
				sbTemp.Append(" AND BILLED='F' AND APPROVED='T' AND BILLABLE='T' AND ID NOT IN (SELECT TRANS FROM INVTRANS WHERE INVOICE=",sReceivable);
				sbTemp.Append(")");
			}
			// Only labor (transaction) sums get the labor factor; expenses below get the goods
			// factor.
			double dTransactionTotal = (connection.ExecuteScalarDouble(sbTemp.ToString())) * dLaborMultiplier;

			// Sum total actual expense amounts from ACTEXP table that fall between the dates.
			sbTemp.Clear();
			// Each expense counts as AMOUNT raised by MARKUP percent plus FIXED. For example,
			// AMOUNT 200, MARKUP 10 and FIXED 5 give 200 * 1.1 + 5 = 225.
			sbTemp.Append("SELECT SUM((AMOUNT*(MARKUP/100+1)) + FIXED) FROM ACTEXP WHERE ");	// Add up expenses

			if (bPosted)
			{
				sbTemp.Append("ID IN (SELECT EXPENSE FROM INVEXP WHERE INVOICE=",sReceivable);
				sbTemp.Append(")");
			}
			else
			{
				sbTemp.Append("ID>=100 AND [DATE]>='", dFrom);
				sbTemp.Append("' AND [DATE]<='",dTo);
				sbTemp.Append("' AND BILLED='F' AND BILLABLE='T' AND APPROVED='T' AND PROJECT=",idProject);
				sbTemp.Append(" AND ID NOT IN (SELECT EXPENSE FROM INVEXP WHERE INVOICE=",sReceivable);
				sbTemp.Append(")");
			}
			double dExpenseTotal = (connection.ExecuteScalarDouble(sbTemp.ToString())) * dGoodsMultiplier;

			// The balance is transactions plus expenses minus payments, so overpayment gives a
			// negative result.
			return BuildXmlForTotalResult(dTransactionTotal + dExpenseTotal - dPayments);
		}
	
		/// <summary>
		/// Wraps a single number in a RESULTS element as the reply for CalculateTotal.
		/// </summary>
		public static string BuildXmlForTotalResult(double dTotal)
		{
			CStringBuilderXML	sbXml = new CStringBuilderXML(false);

			sbXml.AppendStartTag(CONSTANTS.XMLTAG_RESULTS);
			sbXml.Append("",dTotal);
			sbXml.AppendEndTag(CONSTANTS.XMLTAG_RESULTS);

			return sbXml.ToString();
		}
	} // CLOSE - Class
} // CLOSE - Namespace
