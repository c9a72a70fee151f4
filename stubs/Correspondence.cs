// Stand-in for the platform that the Billing module is written against (Welririx.Core.Correspondence); not the real platform.
namespace Welririx.Core.Correspondence
{
	using System.Data;
	using Welririx.Core.Business;
	using Welririx.UI.Web;
	using Welririx.UI.Web.State;

	/// <summary>A correspondence process setup: the process that sends a letter.</summary>
	public interface ICorrespondenceProcessSetup
	{
		/// <summary>The key; 1 or below is none.</summary>
		int CorrespondenceProcessSetupKey { get; set; }
		/// <summary>The name.</summary>
		string Name { get; }
		/// <summary>Loads the setup by its key.</summary>
		Result LoadByKey();
	}

	/// <summary>The correspondence process setup component over table CorrespondenceProcessSetup.</summary>
	public class CorrespondenceProcessSetup : BusinessComponent, ICorrespondenceProcessSetup
	{
		/// <summary>The key; 1 or below is none.</summary>
		public int CorrespondenceProcessSetupKey { get; set; } = NullDefault.IntDefault;
		/// <summary>The name.</summary>
		public string Name { get; private set; } = NullDefault.StringDefault;

		/// <summary>Loads the setup by its key; no row gives "no data found".</summary>
		public Result LoadByKey()
		{
			DataTable l_Table = new DataTable();
			Result l_Result = Query(ref l_Table, "SELECT Name FROM CorrespondenceProcessSetup WHERE CorrespondenceProcessSetupKey = @p0", CorrespondenceProcessSetupKey);
			if (l_Result.IsSuccess && l_Table.Rows.Count == 0)
				return new Result(this, 0, ResultSeverity.NoDataFound, "No correspondence process setup " + CorrespondenceProcessSetupKey);
			if (l_Result.IsSuccess)
				Name = Converter.CastToString(l_Table.Rows[0]["Name"]);
			return l_Result;
		}

		/// <summary>Fills p_Table with every setup, as columns Key and Name.</summary>
		internal Result LoadAll(ref DataTable p_Table)
		{
			return Query(ref p_Table, "SELECT CorrespondenceProcessSetupKey AS \"Key\", Name AS \"Name\" FROM CorrespondenceProcessSetup ORDER BY Name");
		}
	}

	/// <summary>A popup that lists the correspondence process setups and closes with the picked one's key.</summary>
	public class CorrespondenceSetupLookupApplet : VisualApplet
	{
		/// <summary>The lookup's page.</summary>
		protected override string PageUrl
		{
			get { return "~/stubs/CorrespondenceSetupLookup.aspx"; }
		}

		/// <summary>Fills the grid with every setup.</summary>
		protected internal override Result InitialLoad()
		{
			DataTable l_Table = new DataTable();
			Result l_Result = new CorrespondenceProcessSetup().LoadAll(ref l_Table);
			return l_Result.IsSuccess ? SetControlValue("grdSetups", l_Table) : l_Result;
		}

		/// <summary>Closes the lookup with the picked setup's key.</summary>
		public Result OnSelectSetup(params object[] p_Selected)
		{
			return CloseView(((GridState)p_Selected[0]).SelectedRows[0].Cells["Key"].Value);
		}
	}
}
