namespace Welririx.Billing
{
	#region Using Directives
	using System.Data;
	using Welririx.Core;
	#endregion

	/// <summary>
	/// Applet Class of the Bill Type lookup popup. It lists the bill types whose name contains the text it is handed,
	/// and the pick closes it with that row's GridState (cells "BillType.BillType" and "BillType.BillTypeKey").
	/// </summary>
	public class TransactionLookupBillTypePopupApplet : Welririx.UI.Web.VisualApplet
	{
		/// <summary>The aspx page associated with this applet</summary>
		private const string m_BillTypePopupPage = "TransactionLookupBillTypePopup.aspx";

		/// <summary>Returns the Url of this applet.</summary>
		protected override string PageUrl
		{
			get { return PagePath + "/" + m_BillTypePopupPage; }
		}

		/// <summary>Fills the grid with the bill types that match the text handed in.</summary>
		protected override Result InitialLoad()
		{
			DataTable l_dtBillTypes = new DataTable();
			Result l_Result = new BillTypeComponent().Search(Converter.CastToString(Arguments[0]), ref l_dtBillTypes);
			if (l_Result.IsSuccess)
				l_Result += SetControlValue("grdBillTypes", l_dtBillTypes);
			return l_Result;
		}
	}
}
