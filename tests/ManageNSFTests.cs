/*
 * Drives the NSF Setup page over HTTP with Browser and checks both the returned HTML and the
 * NSFSetup table through psql. Each test starts from freshly seeded tables, opens the page, then
 * posts the form with changed fields, as the page's own controls would. The lookup tests follow
 * the popup that the page opens. Because the popup shares the page's cookies, a row picked in the
 * popup shows on the page after the page posts again.
 */
namespace Welririx.Billing.Tests
{
	using System.Linq;
	using System.Text.RegularExpressions;
	using Xunit;

	/// <summary>The NSF Setup page's jobs, through HTTP against the served page.</summary>
	public class ManageNSFTests
	{
		/// <summary>
		/// Appended to Browser's root address; every test opens this page.
		/// </summary>
		private const string m_Page = "/src/ManageNSF.aspx";

		/// <summary>Starts each test with no stored setup, bill types Water, Sewer and Trash, and setups NSF Letter and Final Notice.</summary>
		public ManageNSFTests()
		{
			// xUnit builds a new instance for each test, so this runs before every test. RESTART
			// IDENTITY resets the key sequences, so keys asserted later do not depend on earlier
			// tests.
			Browser.Sql("TRUNCATE NSFSetup, BillType, CorrespondenceProcessSetup RESTART IDENTITY;"
				+ "INSERT INTO BillType (BillType) VALUES ('Water'), ('Sewer'), ('Trash');"
				+ "INSERT INTO CorrespondenceProcessSetup (Name) VALUES ('NSF Letter'), ('Final Notice');");
		}

		/// <summary>Chooses a rule in the dropdown, which posts back.</summary>
		private static void ChooseRule(Browser p_Browser, string p_sRule)
		{
			// Naming the dropdown in __EVENTTARGET makes the server treat the post as its change
			// event. The second pair overrides the selection that Post read from the page.
			p_Browser.Post("__EVENTTARGET", "ddbNSFSelectionRule", "ddbNSFSelectionRule", p_sRule);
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

			ChooseRule(l_Browser, "CurrentBillTypeofAccount");
			// Element returns an empty string when no tag has the id, so this asserts that the
			// bill type field is gone under this rule.
			Assert.Equal("", l_Browser.Element("ebBillType"));
			Assert.Matches("<title>\\s*NSF Setup\\s*</title>", l_Browser.Html);

			ChooseRule(l_Browser, "OriginalBillTypeofBillPayment");
			Assert.Contains("Bill Type *</label>", l_Browser.Html);
		}

		[Fact]
		public void SaveAddsThenUpdatesTheSetup()
		{
			Browser l_Browser = new Browser(m_Page);
			ChooseRule(l_Browser, "CurrentBillTypeofAccount");
			// Posting the button's name marks it as the clicked submit. The reply holds only a
			// script, so the page must be reopened before it can be posted again.
			l_Browser.Post("BtnSave", "Save");
			Assert.Equal("<script>confirm(\"The NSF setup was added.\");window.close();</script>", l_Browser.Html);

			l_Browser.Open(m_Page);
			Assert.Contains("<option selected=\"selected\" value=\"CurrentBillTypeofAccount\">", l_Browser.Html);
			ChooseRule(l_Browser, "OldestBillTypeofAccount");
			l_Browser.Post("BtnSave", "Save");
			Assert.Equal("<script>confirm(\"The NSF setup was updated.\");window.close();</script>", l_Browser.Html);

			l_Browser.Open(m_Page);
			Assert.Contains("<option selected=\"selected\" value=\"OldestBillTypeofAccount\">", l_Browser.Html);
			Assert.Equal("OldestBillTypeofAccount|1", Browser.Sql("SELECT BillTypeSelectionRule, BillTypeKey FROM NSFSetup;"));
		}

		[Fact]
		public void SaveRefusesTheOriginalRuleWithoutABillType()
		{
			Browser l_Browser = new Browser(m_Page);
			l_Browser.Post("BtnSave", "Save");

			Assert.Contains("<form", l_Browser.Html);
			// The form is shown again, with a message placed beside the bill type field and focus
			// moved to that field.
			Assert.Matches("<script>document.getElementById\\(\"ebBillType\"\\).insertAdjacentHTML\\(.*Choose a bill type.*document.getElementById\\(\"ebBillType\"\\).focus\\(\\);</script>", l_Browser.Html);
			Assert.Equal("0", Browser.Sql("SELECT count(*) FROM NSFSetup;"));
		}

		[Fact]
		public void CloseEndsTheAppletAndClearsTheStoredKey()
		{
			Browser.Sql("INSERT INTO NSFSetup (BillTypeSelectionRule, BillTypeKey) VALUES ('CurrentBillTypeofAccount', 1);");
			Browser l_Browser = new Browser(m_Page);
			l_Browser.Post("btnClose", "Close");
			Assert.Equal("<script>window.close();</script>", l_Browser.Html);

			// With the stored setup gone, a new save in the same session adds rather than updates.
			Browser.Sql("DELETE FROM NSFSetup;");
			// Reopening the page keeps the cookie container, so this request stays in the same
			// session as the Close.
			l_Browser.Open(m_Page);
			ChooseRule(l_Browser, "CurrentBillTypeofAccount");
			l_Browser.Post("BtnSave", "Save");
			Assert.Contains("The NSF setup was added.", l_Browser.Html);
		}

		[Fact]
		public void BillTypeLookupPutsThePickedBillTypeOnTheSetup()
		{
			Browser l_Browser = new Browser(m_Page);
			// Posts the filter text "er" with the bill type field as the event target. The reply
			// carries the window.open call that Popup follows.
			l_Browser.Post("__EVENTTARGET", "ebBillType", "ebBillType", "er");
			Browser l_Popup = l_Browser.Popup();
			// Only names containing "er" are listed, so Trash is left out and the rows come back
			// in this order.
			Assert.Equal(new[] { "Sewer", "Water" }, Regex.Matches(l_Popup.Html, "<td>(\\w+)</td><td>\\d+</td>").Cast<Match>().Select(l_Row => l_Row.Groups[1].Value));

			// Event argument "0" picks the first listed row, which is Sewer here.
			l_Popup.Post("__EVENTTARGET", "grdBillTypes", "__EVENTARGUMENT", "0");
			Assert.Equal("<script>opener.document.forms[0].submit();window.close();</script>", l_Popup.Html);
			// A plain post stands in for the opener's form submit that the popup's script would
			// trigger in a real browser.
			l_Browser.Post();
			Assert.Equal("Sewer", Browser.Attribute(l_Browser.Element("ebBillType"), "value"));
			l_Browser.Post("BtnSave", "Save");
			Assert.Equal("OriginalBillTypeofBillPayment|3", Browser.Sql("SELECT BillTypeSelectionRule, BillTypeKey FROM NSFSetup;"));
		}

		[Fact]
		public void CorrespondenceLookupShowsThePickedSetup()
		{
			Browser l_Browser = new Browser(m_Page);
			l_Browser.Post("__EVENTTARGET", "ebCorrespondenceProcessSetup");
			Browser l_Popup = l_Browser.Popup();
			Assert.Contains("<td>NSF Letter</td>", l_Popup.Html);

			l_Popup.Post("__EVENTTARGET", "grdSetups", "__EVENTARGUMENT", "0");
			l_Browser.Post();
			Assert.Equal("Final Notice", Browser.Attribute(l_Browser.Element("ebCorrespondenceProcessSetup"), "value"));
		}
	}
}
