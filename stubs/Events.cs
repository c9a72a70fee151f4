// Stand-in for the platform that the Billing module is written against (Welririx.UI.Web.Events); not the real platform.
namespace Welririx.UI.Web.Events
{
	using System.Web;
	using Welririx.Core;

	/// <summary>A handler that a child applet's closing calls back with its values.</summary>
	public delegate Result EventDelegate(params object[] p_Values);

	/// <summary>A command that the page runs in the browser as script.</summary>
	public class Command
	{
		/// <summary>Creates a command from its script.</summary>
		public Command(string p_sScript)
		{
			Script = p_sScript;
		}

		/// <summary>The script.</summary>
		public string Script { get; private set; }

		/// <summary>The text as a quoted script string.</summary>
		protected internal static string Quote(string p_sText)
		{
			return HttpUtility.JavaScriptStringEncode(p_sText, true);
		}
	}

	/// <summary>Shows a message box.</summary>
	public class CmdShowMessageBox : Command
	{
		/// <summary>The buttons of a message box.</summary>
		public enum MessageBoxType
		{
			/// <summary>OK only.</summary>
			OK,
			/// <summary>OK and Cancel.</summary>
			OKCancel
		}

		/// <summary>Creates the command.</summary>
		public CmdShowMessageBox(string p_sText, MessageBoxType p_Type)
			: base((p_Type == MessageBoxType.OK ? "alert(" : "confirm(") + Quote(p_sText) + ");")
		{
		}
	}

	/// <summary>Puts the focus on a control.</summary>
	public class CmdSetFocus : Command
	{
		/// <summary>Creates the command for the control's client id.</summary>
		public CmdSetFocus(string p_sName)
			: base("document.getElementById(" + Quote(p_sName) + ").focus();")
		{
		}
	}

	/// <summary>Shows a validation message beside a control.</summary>
	public class CmdSetValidationMsg : Command
	{
		/// <summary>Creates the command for the control's client id.</summary>
		public CmdSetValidationMsg(string p_sName, string p_sText)
			: base("document.getElementById(" + Quote(p_sName) + ").insertAdjacentHTML('afterend', '<span class=\"validation\">' + " + Quote(HttpUtility.HtmlEncode(p_sText)) + " + '</span>');")
		{
		}
	}
}
