// Stand-in for the platform that the Billing module is written against (Welririx.UI.Web.State); not the real platform.
namespace Welririx.UI.Web.State
{
	using System;
	using System.Collections.Generic;
	using System.Data;

	/// <summary>The state of a grid: its selected rows.</summary>
	public class GridState
	{
		/// <summary>The selected rows.</summary>
		public List<GridRowState> SelectedRows { get; } = new List<GridRowState>();
	}

	/// <summary>A row of a grid: its cells by column name.</summary>
	public class GridRowState
	{
		/// <summary>Takes the cells of a data row.</summary>
		public GridRowState(DataRow p_Row)
		{
			foreach (DataColumn l_Column in p_Row.Table.Columns)
				Cells[l_Column.ColumnName] = new GridCellState { Value = p_Row[l_Column] };
		}

		/// <summary>The cells by column name.</summary>
		public Dictionary<string, GridCellState> Cells { get; } = new Dictionary<string, GridCellState>(StringComparer.OrdinalIgnoreCase);
	}

	/// <summary>A cell of a grid.</summary>
	public class GridCellState
	{
		/// <summary>The value.</summary>
		public object Value { get; set; }
	}
}
