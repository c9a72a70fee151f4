namespace Welririx.Billing.Tests
{
	using System.Text.RegularExpressions;
	using Xunit;

	/// <summary>The NSF Setup page's jobs, through HTTP against the served page.</summary>
	public class ManageNSFTests
	{
		/// <summary>The page's address.</summary>
		private const string m_Page = "/src/ManageNSF.aspx";

		/// <summary>Starts each test with no stored setup, bill types Water, Sewer and Trash, and setups NSF Letter and Final Notice.</summary>
		public ManageNSFTests()
		{
			Browser.Sql("TRUNCATE NSFSetup, BillType, CorrespondenceProcessSetup RESTART IDENTITY;"
				+ "INSERT INTO BillType (BillType) VALUES ('Water'), ('Sewer'), ('Trash');"
				+ "INSERT INTO CorrespondenceProcessSetup (Name) VALUES ('NSF Letter'), ('Final Notice');");
		}

		[Fact]
		public void OpenShowsTheRulesAndTheStoredSetup()
		{
			Browser.Sql("INSERT INTO NSFSetup (BillTypeSelectionRule, BillTypeKey, CorrespondenceProcessSetupKey) VALUES ('OriginalBillTypeofBillPayment', 3, 3);");
			Browser l_Browser = new Browser(m_Page);

			Assert.Matches("<title>\\s*NSF Setup\\s*</title>", l_Browser.Html);
			Assert.Contains("<option selected=\"selected\" value=\"OriginalBillTypeofBillPayment\">", l_Browser.Html);
			Assert.Contains("<option value=\"CurrentBillTypeofAccount\">", l_Browser.Html);
			Assert.Equal("Sewer", Browser.Attribute(l_Browser.Element("ebBillType"), "value"));
			Assert.Equal("Final Notice", Browser.Attribute(l_Browser.Element("ebCorrespondenceProcessSetup"), "value"));
			Assert.Contains("Bill Type *</label>", l_Browser.Html);
		}

		[Fact]
		public void ChangeRuleShowsTheBillTypeOnlyForTheOriginalRule()
		{
			Browser l_Browser = new Browser(m_Page);

			l_Browser.Post("__EVENTTARGET", "ddbNSFSelectionRule", "ddbNSFSelectionRule", "CurrentBillTypeofAccount");
			Assert.Equal("", l_Browser.Element("ebBillType"));
			Assert.Matches("<title>\\s*NSF Setup\\s*</title>", l_Browser.Html);

			l_Browser.Post("__EVENTTARGET", "ddbNSFSelectionRule", "ddbNSFSelectionRule", "OriginalBillTypeofBillPayment");
			Assert.Contains("Bill Type *</label>", l_Browser.Html);
		}
	}
}
