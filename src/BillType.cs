namespace Welririx.Billing
{
	#region Using Directives
	using System.Data;
	using Welririx.Core;
	using Welririx.Core.Business;
	#endregion

	/// <summary>A bill type; a key of 1 or below is none.</summary>
	public interface IBillType
	{
		/// <summary>The key.</summary>
		int BillTypeKey { get; set; }
		/// <summary>The name.</summary>
		string BillType { get; set; }
		/// <summary>Fills p_Table with the bill types whose name contains p_sText, as columns BillType.BillType and BillType.BillTypeKey.</summary>
		Result Search(string p_sText, ref DataTable p_Table);
	}

	/// <summary>The bill type component over table BillType.</summary>
	public class BillTypeComponent : BusinessComponent, IBillType
	{
		public int BillTypeKey { get; set; } = NullDefault.IntDefault;
		public string BillType { get; set; } = NullDefault.StringDefault;

		/// <summary>Fills p_Table with the bill types whose name contains p_sText, ignoring case; all of them for empty text.</summary>
		public Result Search(string p_sText, ref DataTable p_Table)
		{
			return Query(ref p_Table, "SELECT BillType AS \"BillType.BillType\", BillTypeKey AS \"BillType.BillTypeKey\" FROM BillType WHERE strpos(lower(BillType), lower(@p0)) > 0 ORDER BY BillType", p_sText);
		}
	}
}
