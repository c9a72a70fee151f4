// Stand-in for the platform that the Billing module is written against (Welririx.UI.Web.Controls); not the real platform.
namespace Welririx.UI.Web.Controls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Welririx.Core;
	using Welririx.UI.Web.State;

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
			Item = new ListItem(p_sText, p_sValue);
		}

		internal ListItem Item { get; private set; }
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
			Items.Add(p_Item.Item);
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

	/// <summary>A grid of rows; picking a row runs the applet method named by Handler with a GridState of that row.</summary>
	public class Grid : Control, IValueControl, IPostBackEventHandler
	{
		/// <summary>The applet method that picking a row runs.</summary>
		public string Handler { get; set; }

		/// <summary>The rows, a DataTable.</summary>
		public object Value
		{
			get { return ViewState["Rows"]; }
			set { ViewState["Rows"] = value; }
		}

		/// <summary>Runs the handler with the picked row as the selected row.</summary>
		public void RaisePostBackEvent(string p_sArgument)
		{
			GridState l_State = new GridState();
			l_State.SelectedRows.Add(new GridRowState(((DataTable)Value).Rows[int.Parse(p_sArgument)]));
			((Page)Page).RunHandler(Handler, l_State);
		}

		/// <summary>Renders the rows as a table.</summary>
		protected override void Render(HtmlTextWriter p_Writer)
		{
			DataTable l_Table = Value as DataTable ?? new DataTable();
			p_Writer.Write("<table id=\"{0}\"><tr>", ClientID);
			foreach (DataColumn l_Column in l_Table.Columns)
				p_Writer.Write("<th>{0}</th>", HttpUtility.HtmlEncode(l_Column.ColumnName));
			for (int l_i = 0; l_i < l_Table.Rows.Count; l_i++)
			{
				p_Writer.Write("</tr><tr onclick=\"{0}\">", Page.ClientScript.GetPostBackEventReference(this, l_i.ToString()));
				foreach (object l_Cell in l_Table.Rows[l_i].ItemArray)
					p_Writer.Write("<td>{0}</td>", HttpUtility.HtmlEncode(l_Cell));
			}
			p_Writer.Write("</tr></table>");
		}
	}
}
