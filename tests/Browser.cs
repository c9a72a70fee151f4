namespace Welririx.Billing.Tests
{
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Text.RegularExpressions;

	/// <summary>Opens the served pages and posts their forms as a browser would, keeping the session cookie.</summary>
	internal class Browser
	{
		private const string m_Root = "http://localhost:8080";
		/// <summary>The session cookie, shared with the popups.</summary>
		private readonly CookieContainer m_Cookies = new CookieContainer();
		private string m_sUrl;

		/// <summary>Opens a page in a new session.</summary>
		public Browser(string p_sPath)
		{
			Open(p_sPath);
		}

		/// <summary>Opens a page in this session.</summary>
		public string Open(string p_sPath)
		{
			m_sUrl = m_Root + p_sPath;
			return Html = Send(null);
		}

		/// <summary>Opens the popup that the page opens, in this session.</summary>
		public Browser Popup()
		{
			Browser l_Popup = (Browser)MemberwiseClone();
			l_Popup.Open(Regex.Match(Html, "window.open\\(\"([^\"]*)\"").Groups[1].Value);
			return l_Popup;
		}

		/// <summary>The page shown.</summary>
		public string Html { get; private set; }

		/// <summary>Posts the form as it stands, with the fields given as name, value pairs changed.</summary>
		public string Post(params string[] p_NameValues)
		{
			Dictionary<string, string> l_Fields = new Dictionary<string, string>();
			foreach (Match l_Input in Regex.Matches(Html, "<input (?=[^>]*type=\"(?:hidden|text)\")[^>]*>"))
				l_Fields[Attribute(l_Input.Value, "name")] = Attribute(l_Input.Value, "value");
			foreach (Match l_Select in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?(?:<option selected=\"selected\" value=\"([^\"]*)\"|</select>)", RegexOptions.Singleline))
				l_Fields[l_Select.Groups[1].Value] = l_Select.Groups[2].Value;
			for (int l_i = 0; l_i < p_NameValues.Length; l_i += 2)
				l_Fields[p_NameValues[l_i]] = p_NameValues[l_i + 1];
			return Html = Send(string.Join("&", l_Fields.Select(l_Field => WebUtility.UrlEncode(l_Field.Key) + "=" + WebUtility.UrlEncode(l_Field.Value))));
		}

		/// <summary>The decoded value of an attribute of a tag, empty when it has none.</summary>
		public static string Attribute(string p_sTag, string p_sName)
		{
			return WebUtility.HtmlDecode(Regex.Match(p_sTag, " " + p_sName + "=\"([^\"]*)\"").Groups[1].Value);
		}

		/// <summary>The tag of the element with the id, empty when the page has none.</summary>
		public string Element(string p_sId)
		{
			return Regex.Match(Html, "<[^>]* id=\"" + p_sId + "\"[^>]*>").Value;
		}

		/// <summary>Runs SQL on the database with psql.</summary>
		public static string Sql(string p_sSql)
		{
			ProcessStartInfo l_Start = new ProcessStartInfo("psql", "-qAt -h localhost -U welririx -d welririx") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
			l_Start.EnvironmentVariables["PGPASSWORD"] = "welririx";
			using (Process l_Psql = Process.Start(l_Start))
			{
				l_Psql.StandardInput.Write(p_sSql);
				l_Psql.StandardInput.Close();
				string l_sOutput = l_Psql.StandardOutput.ReadToEnd();
				l_Psql.WaitForExit();
				return l_sOutput.Trim();
			}
		}

		/// <summary>Gets the page, or posts the body to it.</summary>
		private string Send(string p_sBody)
		{
			HttpWebRequest l_Request = (HttpWebRequest)WebRequest.Create(m_sUrl);
			l_Request.CookieContainer = m_Cookies;
			if (p_sBody != null)
			{
				l_Request.Method = "POST";
				l_Request.ContentType = "application/x-www-form-urlencoded";
				using (StreamWriter l_Writer = new StreamWriter(l_Request.GetRequestStream()))
					l_Writer.Write(p_sBody);
			}
			using (WebResponse l_Response = l_Request.GetResponse())
			using (StreamReader l_Reader = new StreamReader(l_Response.GetResponseStream()))
				return l_Reader.ReadToEnd();
		}
	}
}
