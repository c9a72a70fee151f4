// Stand-in for the platform that the Billing module is written against (Welririx.UI.Web); not the real platform.
namespace Welririx.UI.Web
{
	using System;
	using System.Configuration;
	using System.Web;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Events;

	/// <summary>Base of the applets: the controller that a page is plugged into, kept in the session.</summary>
	public abstract class VisualApplet
	{
		private VisualApplet m_Parent;
		private EventDelegate m_Callback;

		/// <summary>The Url of the applet's page.</summary>
		protected abstract string PageUrl { get; }

		/// <summary>The page folder setting, e.g. ~/src.</summary>
		protected string PagePath
		{
			get { return ConfigurationManager.AppSettings["PagePath"]; }
		}

		/// <summary>The page that the applet shows, set by SetViewPage.</summary>
		internal string ViewPage { get; private set; }
		/// <summary>The title of the view's tab, set by SetViewTabTitle.</summary>
		internal string TabTitle { get; private set; }
		/// <summary>The callback of a child that has closed, run on this applet's next postback.</summary>
		internal Func<Result> ChildClosed { get; set; }
		/// <summary>The values that the parent handed this child applet.</summary>
		protected object[] Arguments { get; private set; }
		/// <summary>The components that the applet keeps.</summary>
		protected ComponentList CompList { get; } = new ComponentList();
		/// <summary>The page that shows the applet in this request.</summary>
		public Controls.Page Page { get; internal set; }

		/// <summary>The signed-in user.</summary>
		protected object CurrentUser
		{
			get { return HttpContext.Current.User; }
		}

		/// <summary>Defines the default values; first step of the lifeline.</summary>
		protected internal virtual Result SetDefaultValues()
		{
			return Result.Success;
		}

		/// <summary>Initializes the view: its page is PageUrl.</summary>
		public virtual Result InitView()
		{
			return SetViewPage(PageUrl);
		}

		/// <summary>Renders the view on its first load.</summary>
		protected internal virtual Result InitialLoad()
		{
			return Result.Success;
		}

		/// <summary>Clears the state when the applet ends.</summary>
		protected internal virtual void CleanUpStateSettings()
		{
		}

		/// <summary>Sets the page that the applet shows.</summary>
		protected Result SetViewPage(string p_sUrl)
		{
			ViewPage = p_sUrl;
			return Result.Success;
		}

		/// <summary>Sets the title of the view's tab.</summary>
		protected Result SetViewTabTitle(string p_sTitle)
		{
			TabTitle = p_sTitle;
			return Result.Success;
		}

		/// <summary>Creates the component whose full name is the moniker.</summary>
		protected object NewComponent(string p_sMoniker, object p_User)
		{
			return ServerApplication.NewComponent(p_sMoniker, p_User);
		}

		/// <summary>The control with the id, or null.</summary>
		protected object FindControl(string p_sId)
		{
			return Page.FindControl(p_sId);
		}

		/// <summary>Sets the value of a control.</summary>
		protected Result SetControlValue(string p_sId, object p_Value)
		{
			((IValueControl)FindControl(p_sId)).Value = p_Value;
			return Result.Success;
		}

		/// <summary>The value of a control, or null when there is no such control.</summary>
		protected object GetControlValueContaining(string p_sId)
		{
			IValueControl l_Control = FindControl(p_sId) as IValueControl;
			return l_Control == null ? null : l_Control.Value;
		}

		/// <summary>The client id of a control.</summary>
		protected string GetDecoratedName(string p_sId)
		{
			return Page.FindControl(p_sId).ClientID;
		}

		/// <summary>Sets a property, such as Visible or Required, of the control with the client id.</summary>
		protected Result SetControlAttribute(string p_sName, string p_sAttribute, object p_Value)
		{
			object l_Control = FindControl(p_sName);
			l_Control.GetType().GetProperty(p_sAttribute).SetValue(l_Control, p_Value, null);
			return Result.Success;
		}

		/// <summary>Opens a message box.</summary>
		protected Result OpenMessageBox(string p_sText, CmdShowMessageBox.MessageBoxType p_Type)
		{
			return Page.AddCommand(new CmdShowMessageBox(p_sText, p_Type));
		}

		/// <summary>Creates the child applet by moniker, hands it the args, and opens its page in a popup.</summary>
		protected Result CallChildApplet(string p_sMoniker, EventDelegate p_Callback, params object[] p_Args)
		{
			VisualApplet l_Child = (VisualApplet)NewComponent(p_sMoniker, CurrentUser);
			l_Child.m_Parent = this;
			l_Child.m_Callback = p_Callback;
			l_Child.Arguments = p_Args;
			l_Child.Page = Page;
			Result l_Result = l_Child.SetDefaultValues();
			if (l_Result.IsSuccess)
				l_Result += l_Child.InitView();
			if (l_Result.IsSuccess)
				l_Result += Page.OpenPopup(l_Child);
			return l_Result;
		}

		/// <summary>Ends the applet and closes its view; a child hands the values to its parent's callback.</summary>
		public Result CloseView(params object[] p_Values)
		{
			CleanUpStateSettings();
			if (m_Parent != null)
				m_Parent.ChildClosed = () => m_Callback(p_Values);
			return Page.CloseView(m_Parent != null);
		}

		/// <summary>Keeps a value in the session.</summary>
		protected void SaveStateValue(string p_sKey, object p_Value)
		{
			HttpContext.Current.Session[p_sKey] = p_Value;
		}

		/// <summary>A value kept in the session, or null.</summary>
		protected object GetStateValue(string p_sKey)
		{
			return HttpContext.Current.Session[p_sKey];
		}

		/// <summary>Drops a value from the session.</summary>
		protected void ClearStateValue(string p_sKey)
		{
			HttpContext.Current.Session.Remove(p_sKey);
		}
	}
}
