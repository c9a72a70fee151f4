// Stand-in for the platform that the Billing module is written against (Welririx.UI.Web.Controls); not the real platform.
namespace Welririx.UI.Web.Controls
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Welririx.Core;

	/// <summary>A control whose value the applet sets and reads.</summary>
	public interface IValueControl
	{
		/// <summary>The value.</summary>
		object Value { get; set; }
	}

	/// <summary>The bar that holds a page's buttons.</summary>
	public class NavigationBar : Panel
	{
	}

	/// <summary>A titled group of controls.</summary>
	public class GroupArea : Panel
	{
	}

	/// <summary>A button whose click runs the applet method named by Handler.</summary>
	public class Button : System.Web.UI.WebControls.Button
	{
		/// <summary>The applet method that a click runs.</summary>
		public string Handler { get; set; }

		/// <summary>Runs the handler.</summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			((Page)Page).RunHandler(Handler);
		}
	}

	/// <summary>An item of a DropDownBox.</summary>
	public class DropDownItem
	{
		/// <summary>Creates an item; the third value is not used by the stand-in.</summary>
		public DropDownItem(string p_sText, string p_sValue, string p_sThird)
		{
			Text = p_sText;
			Value = p_sValue;
		}

		/// <summary>The text shown.</summary>
		public string Text { get; private set; }
		/// <summary>The value.</summary>
		public string Value { get; private set; }
	}

	/// <summary>A captioned drop-down whose change runs the applet method named by Handler.</summary>
	public class DropDownBox : DropDownList, IValueControl
	{
		/// <summary>The caption.</summary>
		public string Caption { get; set; }
		/// <summary>The applet method that a change runs.</summary>
		public string Handler { get; set; }

		/// <summary>The selected value.</summary>
		public object Value
		{
			get { return SelectedValue; }
			set { SelectedValue = Converter.CastToString(value); }
		}

		/// <summary>Adds an item.</summary>
		public void AddItem(DropDownItem p_Item)
		{
			Items.Add(new ListItem(p_Item.Text, p_Item.Value));
		}

		/// <summary>Runs the handler.</summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			((Page)Page).RunHandler(Handler);
		}

		/// <summary>Renders the caption and the drop-down.</summary>
		protected override void Render(HtmlTextWriter p_Writer)
		{
			EditBox.RenderCaption(p_Writer, this, Caption, false);
			base.Render(p_Writer);
		}
	}

	/// <summary>A captioned text box, marked when Required, with a lookup button that runs the applet method named by Handler.</summary>
	public class EditBox : TextBox, IValueControl, IPostBackEventHandler
	{
		/// <summary>The caption.</summary>
		public string Caption { get; set; }
		/// <summary>The applet method that the lookup button runs.</summary>
		public string Handler { get; set; }

		/// <summary>Whether a value is required.</summary>
		public bool Required
		{
			get { return ViewState["Required"] as bool? ?? false; }
			set { ViewState["Required"] = value; }
		}

		/// <summary>The text.</summary>
		public object Value
		{
			get { return Text; }
			set { Text = Converter.CastToString(value); }
		}

		/// <summary>Runs the handler when the lookup button is pressed.</summary>
		public void RaisePostBackEvent(string p_sArgument)
		{
			((Page)Page).RunHandler(Handler);
		}

		/// <summary>Renders the caption, the text box and the lookup button.</summary>
		protected override void Render(HtmlTextWriter p_Writer)
		{
			RenderCaption(p_Writer, this, Caption, Required);
			base.Render(p_Writer);
			if (!string.IsNullOrEmpty(Handler))
				p_Writer.Write(" <input type=\"button\" value=\"...\" onclick=\"{0}\" />", Page.ClientScript.GetPostBackEventReference(this, ""));
		}

		/// <summary>Renders a control's caption, with a mark when it is required.</summary>
		internal static void RenderCaption(HtmlTextWriter p_Writer, Control p_Control, string p_sCaption, bool p_bRequired)
		{
			p_Writer.Write("<label for=\"{0}\">{1}{2}</label> ", p_Control.ClientID, HttpUtility.HtmlEncode(p_sCaption), p_bRequired ? " *" : "");
		}
	}
}
