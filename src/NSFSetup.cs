namespace Welririx.Billing
{
	#region Using Directives
	using System;
	using System.Data;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Correspondence;
	#endregion

	/// <summary>The rules that select the bill type that an NSF fee is billed to.</summary>
	public enum NSFFeeBillTypes
	{
		/// <summary>The bill type set on the NSF setup; the only rule that needs one.</summary>
		OriginalBillTypeofBillPayment,
		/// <summary>The bill type of the account's current bill; no fixed bill type.</summary>
		CurrentBillTypeofAccount,
		/// <summary>The bill type of the account's oldest open bill; no fixed bill type.</summary>
		OldestBillTypeofAccount
	}

	/// <summary>The NSF setup: the rule that selects the NSF fee's bill type, and the correspondence process that sends the letter.</summary>
	public interface INSFSetup : IComponent
	{
		/// <summary>The key.</summary>
		int NSFSetupKey { get; set; }
		/// <summary>The bill type selection rule.</summary>
		NSFFeeBillTypes BillTypeSelectionRule { get; set; }
		/// <summary>The bill type, used by OriginalBillTypeofBillPayment; a key of 1 or below is none.</summary>
		IBillType BillType { get; }
		/// <summary>The correspondence process setup that sends the NSF letter.</summary>
		ICorrespondenceProcessSetup CorrespondenceProcessSetup { get; set; }
		/// <summary>Fills p_Table with a row (Display, Value) for every selection rule.</summary>
		Result GetNSFBillTypeSelectionRules(ref DataTable p_Table);
	}

	/// <summary>The NSF setup component over table NSFSetup.</summary>
	public class NSFSetup : BusinessComponent, INSFSetup
	{
		/// <summary>The query of the NSF setups with their bill types.</summary>
		internal const string m_Select = "SELECT s.NSFSetupKey, s.BillTypeSelectionRule, s.BillTypeKey, b.BillType, s.CorrespondenceProcessSetupKey FROM NSFSetup s LEFT JOIN BillType b ON b.BillTypeKey = s.BillTypeKey";

		public int NSFSetupKey { get; set; } = NullDefault.IntDefault;
		public NSFFeeBillTypes BillTypeSelectionRule { get; set; }
		public IBillType BillType { get; } = new BillTypeComponent();
		public ICorrespondenceProcessSetup CorrespondenceProcessSetup { get; set; } = new CorrespondenceProcessSetup();

		/// <summary>Loads the setup by NSFSetupKey, and its correspondence process setup; no row gives "no data found".</summary>
		public Result LoadByKey()
		{
			DataTable l_Table = new DataTable();
			Result l_Result = Query(ref l_Table, m_Select + " WHERE s.NSFSetupKey = @p0", NSFSetupKey);
			if (l_Result.IsSuccess && l_Table.Rows.Count == 0)
				return new Result(this, 0, ResultSeverity.NoDataFound, "No NSF setup " + NSFSetupKey);
			if (l_Result.IsSuccess)
			{
				Fill(l_Table.Rows[0]);
				CorrespondenceProcessSetup.CorrespondenceProcessSetupKey = Converter.CastToInt(l_Table.Rows[0]["CorrespondenceProcessSetupKey"]);
				if (CorrespondenceProcessSetup.CorrespondenceProcessSetupKey > 1)
					l_Result += CorrespondenceProcessSetup.LoadByKey();
			}
			return l_Result;
		}

		/// <summary>Inserts the setup and takes its new key.</summary>
		public Result Add()
		{
			DataTable l_Table = new DataTable();
			Result l_Result = Query(ref l_Table, "INSERT INTO NSFSetup (BillTypeSelectionRule, BillTypeKey, CorrespondenceProcessSetupKey) VALUES (@p0, @p1, @p2) RETURNING NSFSetupKey",
				BillTypeSelectionRule.ToString(), BillType.BillTypeKey, CorrespondenceProcessSetup.CorrespondenceProcessSetupKey);
			if (l_Result.IsSuccess)
				NSFSetupKey = Converter.CastToInt(l_Table.Rows[0]["NSFSetupKey"]);
			return l_Result;
		}

		/// <summary>Updates the setup with the key NSFSetupKey.</summary>
		public Result Update()
		{
			DataTable l_Table = new DataTable();
			return Query(ref l_Table, "UPDATE NSFSetup SET BillTypeSelectionRule = @p0, BillTypeKey = @p1, CorrespondenceProcessSetupKey = @p2 WHERE NSFSetupKey = @p3",
				BillTypeSelectionRule.ToString(), BillType.BillTypeKey, CorrespondenceProcessSetup.CorrespondenceProcessSetupKey, NSFSetupKey);
		}

		/// <summary>Fills p_Table with a row (Display, Value) for every selection rule; the value is the rule's name.</summary>
		public Result GetNSFBillTypeSelectionRules(ref DataTable p_Table)
		{
			p_Table.Columns.Add("Display");
			p_Table.Columns.Add("Value");
			foreach (string l_sRule in Enum.GetNames(typeof(NSFFeeBillTypes)))
				p_Table.Rows.Add(l_sRule, l_sRule);
			return Result.Success;
		}

		/// <summary>Takes the key, the rule and the bill type from a row of m_Select.</summary>
		internal void Fill(DataRow p_Row)
		{
			NSFSetupKey = Converter.CastToInt(p_Row["NSFSetupKey"]);
			BillTypeSelectionRule = (NSFFeeBillTypes)Enum.Parse(typeof(NSFFeeBillTypes), Converter.CastToString(p_Row["BillTypeSelectionRule"]));
			BillType.BillTypeKey = Converter.CastToInt(p_Row["BillTypeKey"]);
			BillType.BillType = Converter.CastToString(p_Row["BillType"]);
		}
	}
}
