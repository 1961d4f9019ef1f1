/*
 * Holds one employee's place in a workflow as a plain data object, exposing an employee ID and an
 * order number as read-write properties.
 */
using System.Web;
using System.Web.Services;
using Privotia.Shared;
using trackit_common;
using System.Runtime.InteropServices;	// For DllImport
using System.Threading;					// For thread blocking when logging in. 
using System.Xml.Serialization;



namespace Privotia.TrackITAPI
{
	public class CWorkflowAssignment
	{
	    protected TRACKIT_ID m_idEmployee;
	    protected int m_iOrder;

	    public CWorkflowAssignment()
	    {
	        // A new instance defaults to employee ID 0 and order 0.
	        m_idEmployee = new TRACKIT_ID(0);
	        m_iOrder = 0;
	    }

	    public TRACKIT_ID EmployeeID
	    {
	        get { return m_idEmployee; }
	        set { m_idEmployee = value;}
	    }
	    public int Order
	    {
	        get { return m_iOrder; }
	        set { m_iOrder = value;}
	    }

	}

}
