namespace webservicesUI.controls
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using webservicesUI.classes;

	/// <summary>
	/// Extends CTreeItem to work for tasks
	/// </summary>
	public class CTaskTreeItem : CTreeItem, INamingContainer
	{
		protected string sHide;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CTaskTreeItem()
		{
		}
		/// <summary>
		/// Constructor with the task/parent id params
		/// </summary>
		public CTaskTreeItem(string sID, string sPID, string sTitle) : base(sID, sPID, sTitle)
		{
		}
		/// <summary>
		/// Constructor with the task/parent id params and the hidden flag
		/// </summary>
		public CTaskTreeItem(string sID, string sPID, string sTitle, string sHide) : base(sID, sPID, sTitle)
		{
			this.sHide = sHide;
		}
		/// <summary>
		/// Init Event. Assigns the image to use
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnInit(EventArgs e)
		{
			// Only the exact value "T" marks a task as hidden; null or any other value shows the
			// normal image.
			if(sHide == "T")
			{
				m_sFolderImage = "hide_Task.gif";
			}
			else
			{
				m_sFolderImage = "Task.gif";
			}
			this.ImagePath = "images/forms/";
			// The image must be chosen before base.OnInit runs.
			base.OnInit (e);			
		}

		
		/// <summary> 
		/// Tasks have no child controls
		/// </summary>
		protected override void CreateChildControls()
		{
		}
	}
}
