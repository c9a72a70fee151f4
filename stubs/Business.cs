// Stand-in for the platform that the Billing module is written against (Welririx.Core.Business); not the real platform.
namespace Welririx.Core.Business
{
	using System;
	using System.Collections.Generic;
	using System.Configuration;
	using System.Data;
	using Npgsql;

	/// <summary>The components that an applet keeps, by id.</summary>
	public class ComponentList
	{
		private readonly Dictionary<string, object> m_Components = new Dictionary<string, object>();

		/// <summary>Adds a component under an id.</summary>
		public void Add(object p_Component, string p_sId)
		{
			m_Components[p_sId] = p_Component;
		}

		/// <summary>The component with the id, or null.</summary>
		public object GetByID(string p_sId)
		{
			object l_Component;
			m_Components.TryGetValue(p_sId, out l_Component);
			return l_Component;
		}
	}

	/// <summary>Base of the components that read and write the Welririx database.</summary>
	public abstract class BusinessComponent
	{
		/// <summary>Runs SQL with the values as parameters @p0, @p1, ... and adds the rows it returns to p_Table.</summary>
		protected Result Query(ref DataTable p_Table, string p_sSql, params object[] p_Values)
		{
			try
			{
				using (NpgsqlConnection l_Connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Welririx"].ConnectionString))
				using (NpgsqlCommand l_Command = new NpgsqlCommand(p_sSql, l_Connection))
				{
					for (int l_i = 0; l_i < p_Values.Length; l_i++)
						l_Command.Parameters.AddWithValue("p" + l_i, p_Values[l_i]);
					new NpgsqlDataAdapter(l_Command).Fill(p_Table);
				}
				return Result.Success;
			}
			catch (Exception l_Exception)
			{
				return new Result(this, 0, ResultSeverity.Error, l_Exception.Message, l_Exception);
			}
		}
	}
}
