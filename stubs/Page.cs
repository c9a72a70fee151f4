// Stand-in for the platform that the Billing module is written against (Welririx.UI.Web.Controls); not the real platform.
namespace Welririx.UI.Web.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Web.UI;
	using Welririx.Core;
	using Welririx.UI.Web.Events;

	/// <summary>A page bound to its applet in the session: opening Xyz.aspx starts a new XyzApplet; a popup is handed its applet's key.</summary>
	public class Page : System.Web.UI.Page
	{
		private const string m_AppletField = "__APPLET";
		private VisualApplet m_Applet;
		private string m_sAppletKey;
		private bool m_bNewApplet;
		private readonly List<Command> m_Commands = new List<Command>();
		private string m_sClosing;

		/// <summary>Binds the page to its applet.</summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			m_sAppletKey = Request.Form[m_AppletField] ?? Request.QueryString["applet"];
			m_Applet = m_sAppletKey == null ? null : Session[m_sAppletKey] as VisualApplet;
			m_bNewApplet = m_Applet == null;
			if (m_bNewApplet)
			{
				m_Applet = (VisualApplet)ServerApplication.NewComponent(GetType().BaseType.FullName + "Applet", User);
				m_sAppletKey = Keep(m_Applet);
			}
			m_Applet.Page = this;
			ClientScript.RegisterHiddenField(m_AppletField, m_sAppletKey);
		}

		/// <summary>Runs the lifeline on the first load, and the callback of a child applet that has closed.</summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Result l_Result = Result.Success;
			if (m_bNewApplet)
			{
				l_Result += m_Applet.SetDefaultValues();
				if (l_Result.IsSuccess)
					l_Result += m_Applet.InitView();
			}
			if (l_Result.IsSuccess && !IsPostBack)
				l_Result += m_Applet.InitialLoad();
			Func<Result> l_ChildClosed = m_Applet.ChildClosed;
			m_Applet.ChildClosed = null;
			if (l_Result.IsSuccess && l_ChildClosed != null)
				l_Result += l_ChildClosed();
			ShowResult(l_Result);
		}

		/// <summary>Renders the page, or only the closing once the applet has ended, then the commands as script.</summary>
		protected override void Render(HtmlTextWriter p_Writer)
		{
			Title = m_Applet.TabTitle ?? Title;
			if (m_sClosing == null)
				base.Render(p_Writer);
			p_Writer.Write("<script>{0}{1}</script>", string.Concat(m_Commands.Select(l_Command => l_Command.Script)), m_sClosing);
		}

		/// <summary>Adds a command to run in the browser.</summary>
		public Result AddCommand(Command p_Command)
		{
			m_Commands.Add(p_Command);
			return Result.Success;
		}

		/// <summary>Runs the applet's method with the name, if any; a method with parameters is handed the args.</summary>
		public void RunHandler(string p_sHandler, params object[] p_Args)
		{
			if (string.IsNullOrEmpty(p_sHandler))
				return;
			MethodInfo l_Method = m_Applet.GetType().GetMethod(p_sHandler);
			ShowResult((Result)l_Method.Invoke(m_Applet, l_Method.GetParameters().Length == 0 ? null : new object[] { p_Args }));
		}

		/// <summary>Keeps the child applet in the session and opens its page in a popup.</summary>
		internal Result OpenPopup(VisualApplet p_Child)
		{
			string l_sUrl = ResolveUrl(p_Child.ViewPage) + "?applet=" + Keep(p_Child);
			return AddCommand(new Command("window.open(" + Command.Quote(l_sUrl) + ", '_blank', 'popup,width=640,height=480');"));
		}

		/// <summary>Ends the applet and closes the view; a popup makes its opener post back.</summary>
		internal Result CloseView(bool p_bPopup)
		{
			Session.Remove(m_sAppletKey);
			m_sClosing = (p_bPopup ? "opener.document.forms[0].submit();" : "") + "window.close();";
			return Result.Success;
		}

		/// <summary>Shows the message of a failed result.</summary>
		private void ShowResult(Result p_Result)
		{
			if (!p_Result.IsSuccess)
				AddCommand(new CmdShowMessageBox(p_Result.Message, CmdShowMessageBox.MessageBoxType.OK));
		}

		/// <summary>Keeps an applet in the session and gives its key.</summary>
		private string Keep(VisualApplet p_Applet)
		{
			string l_sKey = Guid.NewGuid().ToString("N");
			Session[l_sKey] = p_Applet;
			return l_sKey;
		}
	}
}
