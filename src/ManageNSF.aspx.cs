namespace Welririx.Billing
{
	using System;
	using Welririx.UI.Web.Controls;

	/// <summary>
	/// ManageNSF Page Class - This is the Code Behind for a ManageNSF.aspx Page
	/// </summary>
	public class ManageNSF : Welririx.UI.Web.Controls.Page
	{
		#region Protected Variables

		/// <summary>
		/// The HtmlForm for ManageNSF
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		/// <summary>
		/// The Navigation Bar at the ManageNSF page.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar nvNSF;
		/// <summary>
		/// The Save Button at the ManageNSF page.
		/// </summary>
		protected Welririx.UI.Web.Controls.Button BtnSave;
		/// <summary>
		/// The Spacer Button at the ManageNSF page.
		/// </summary>
		protected Welririx.UI.Web.Controls.Button btnSpacer;
		/// <summary>
		/// The Close Button at the ManageNSF page.
		/// </summary>
		protected Welririx.UI.Web.Controls.Button btnClose;
        /// <summary>
        /// The NSF Setup Group Area on the ManageNSF page.
        /// </summary>
        protected Welririx.UI.Web.Controls.GroupArea gaNSFSetup;
        /// <summary>
        /// The NSF Selection Rule Dropdown on the NSF Setup Group Area.
        /// </summary>
        protected Welririx.UI.Web.Controls.DropDownBox ddbNSFSelectionRule;
        /// <summary>
        /// The Bill Type Edit Box on the NSF Setup Group Area.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebBillType;
        /// <summary>
        /// The Correspondence Process Setup Edit Box on the NSF Setup Group Area.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebCorrespondenceProcessSetup;
        #endregion

		#region Page Event Handlers
		/// <summary>
		/// Handles page load for the ManageNSF page
		/// </summary>
		/// <param name="sender">The caller of the Page_Load event</param>
		/// <param name="e">The EventArg of the Page_Load event</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
