/*
 * Page helper that extends the base initial class and tracks the current action, which is stored
 * in Session["ProgramState"] as a short code. The constructor reads that action, sends the user to
 * defaultWASP.aspx if reading it throws, and loads security permissions, turning an empty set into
 * null. SetProgramState writes the session code and the cached field together. The Browse, Add,
 * Edit and Delete setters keep the time or expense family of the cached action and change only the
 * operation. Any other cached action becomes none.
 */
using System.Collections;

using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent;
using Privotia.TrackIT;

namespace Privotia.TrackIT.WASP
{
    public class initial : Privotia.TrackIT.initial
    {
        /// <summary>
        /// The mobile page whose Session holds the program state and the other entries this class
        /// reads or removes.
        /// </summary>
        private System.Web.UI.MobileControls.MobilePage m_pgPage;
        /// <summary>
        /// Cached copy of the action in the session; only the constructor and SetProgramState
        /// assign it, and the four family setters branch on it.
        /// </summary>
        private Category m_categoryAction;

        public DeviceType m_enumDeviceType;
        /// <summary>
        /// Null means the permission object was either missing or empty, so callers need only one
        /// null check.
        /// </summary>
        public CSecurityPermissions m_oSecurity = null;

        public initial(System.Web.UI.MobileControls.MobilePage page) : base(page) 
        {
            m_pgPage = page;
            try
            {
                // The base constructor has already run by this point. Any exception from GetAction
                // triggers the redirect.
                m_categoryAction = GetAction();
            }
            catch
            {
                m_pgPage.RedirectToMobilePage("defaultWASP.aspx");
            }
			
			m_oSecurity = CommonFunction.GetSecurityPermissionObject(page);

        	
        	// An empty permission collection is normalized to null.
        	if (m_oSecurity == null ||
				m_oSecurity.Count == 0)
			{
				m_oSecurity = null;
			}
        }

        /// <summary>
        /// Clears three session entries; the state kept under "ProgramState" is left alone.
        /// </summary>
        public void RemoveUnusedSessionVariables()
        {
            m_pgPage.Session.Remove("CUSTOMFIELDS");
            m_pgPage.Session.Remove("EntryObject");
            m_pgPage.Session.Remove("SubmitDates");			
        }        

        public Category GetAction()
        {
            // Maps each session code to a Category value: five codes for time and five for
            // expense.
            Hashtable actionTable = new Hashtable(22);

            // time series
            actionTable.Add("T", (int)Category.time);
            actionTable.Add("TB", (int)Category.time_browse);
            actionTable.Add("TE", (int)Category.time_edit);
            actionTable.Add("TA", (int)Category.time_add);
            actionTable.Add("TD", (int)Category.time_delete);

            //  expense series
            actionTable.Add("E", (int)Category.expense);
            actionTable.Add("EB", (int)Category.expense_browse);
            actionTable.Add("EE", (int)Category.expense_edit);
            actionTable.Add("EA", (int)Category.expense_add);
            actionTable.Add("ED", (int)Category.expense_delete);

            // A missing session value means no action has been chosen yet.
            if (m_pgPage.Session["ProgramState"] == null)
            {
                return Category.none;
            }

            // Looks up the value's string form, so "EA" yields 32 and returns expense_add; a code
            // not in the table gives null and then none.
            object obj = actionTable[m_pgPage.Session["ProgramState"].ToString()];

            if (obj != null)
            {
                // Each of the ten stored values has a matching case that turns the int back into
                // its enum member.
                switch ((int)obj)
                {
                    case (int)Category.time:
                        return Category.time;
                    case (int)Category.time_browse:
                        return Category.time_browse;
                    case (int)Category.time_edit:
                        return Category.time_edit;
                    case (int)Category.time_add:
                        return Category.time_add;
                    case (int)Category.time_delete:
                        return Category.time_delete;
                    case (int)Category.expense:
                        return Category.expense;
                    case (int)Category.expense_browse:
                        return Category.expense_browse;
                    case (int)Category.expense_edit:
                        return Category.expense_edit;
                    case (int)Category.expense_add:
                        return Category.expense_add;
                    case (int)Category.expense_delete:
                        return Category.expense_delete;
                    default:
                        return Category.none;
                }
            }
            else
            {
                return Category.none;
            }
        }

        /// <summary>
        /// Inverse of GetAction's table. none or any unlisted value writes "", which GetAction
        /// reads back as none because "" is not a key.
        /// </summary>
        public void SetProgramState(Category cate)
        {
            switch ((int)cate)
            {
                case (int)Category.expense:
                    m_pgPage.Session["ProgramState"] = "E";
                    break;
                case (int)Category.expense_add:
                    m_pgPage.Session["ProgramState"] = "EA";
                    break;
                case (int)Category.expense_browse:
                    m_pgPage.Session["ProgramState"] = "EB";
                    break;
                case (int)Category.expense_delete:
                    m_pgPage.Session["ProgramState"] = "ED";
                    break;
                case (int)Category.expense_edit:
                    m_pgPage.Session["ProgramState"] = "EE";
                    break;
                case (int)Category.time:
                    m_pgPage.Session["ProgramState"] = "T";
                    break;
                case (int)Category.time_add:
                    m_pgPage.Session["ProgramState"] = "TA";
                    break;
                case (int)Category.time_browse:
                    m_pgPage.Session["ProgramState"] = "TB";
                    break;
                case (int)Category.time_delete:
                    m_pgPage.Session["ProgramState"] = "TD";
                    break;
                case (int)Category.time_edit:
                    m_pgPage.Session["ProgramState"] = "TE";
                    break;
                default:
                    m_pgPage.Session["ProgramState"] = "";
                    break;
            }
			
            // Updating the cached field keeps later family setters consistent with the session
            // within the same request.
            m_categoryAction = cate;
        }

        /// <summary>
        /// Example: a cached time_edit becomes time_browse, and the session code becomes "TB".
        /// </summary>
        public void SetProgramStateBrowse()
        {
            switch (m_categoryAction)
            {
                case Category.expense:
                case Category.expense_add:
                case Category.expense_browse:
                case Category.expense_delete:
                case Category.expense_edit:
                    SetProgramState(Category.expense_browse);
                    break;

                case Category.time:
                case Category.time_add:
                case Category.time_browse:
                case Category.time_delete:
                case Category.time_edit:
                    SetProgramState(Category.time_browse);
                    break;

                default:
                    SetProgramState(Category.none);
                    break;
            }
        }

        /// <summary>
        /// Example: a cached expense_browse becomes expense_add, and the session code becomes "EA".
        /// </summary>
        public void SetProgramStateAdd()
        {
            switch (m_categoryAction)
            {
                case Category.expense:
                case Category.expense_add:
                case Category.expense_browse:
                case Category.expense_delete:
                case Category.expense_edit:
                    SetProgramState(Category.expense_add);
                    break;

                case Category.time:
                case Category.time_add:
                case Category.time_browse:
                case Category.time_delete:
                case Category.time_edit:
                    SetProgramState(Category.time_add);
                    break;

                default:
                    SetProgramState(Category.none);
                    break;
            }
        }

        /// <summary>
        /// Keeps the family and switches to edit; a cached none writes "".
        /// </summary>
        public void SetProgramStateEdit()
        {
            switch (m_categoryAction)
            {
                case Category.expense:
                case Category.expense_add:
                case Category.expense_browse:
                case Category.expense_delete:
                case Category.expense_edit:
                    SetProgramState(Category.expense_edit);
                    break;

                case Category.time:
                case Category.time_add:
                case Category.time_browse:
                case Category.time_delete:
                case Category.time_edit:
                    SetProgramState(Category.time_edit);
                    break;

                default:
                    SetProgramState(Category.none);
                    break;
            }
        }

        /// <summary>
        /// Keeps the family and switches to delete, so time_add becomes time_delete with code "TD".
        /// </summary>
        public void SetProgramStateDelete()
        {
            switch (m_categoryAction)
            {
                case Category.expense:
                case Category.expense_add:
                case Category.expense_browse:
                case Category.expense_delete:
                case Category.expense_edit:
                    SetProgramState(Category.expense_delete);
                    break;

                case Category.time:
                case Category.time_add:
                case Category.time_browse:
                case Category.time_delete:
                case Category.time_edit:
                    SetProgramState(Category.time_delete);
                    break;

                default:
                    SetProgramState(Category.none);
                    break;
            }
        }
    }
}
