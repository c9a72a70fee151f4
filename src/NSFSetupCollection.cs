namespace Welririx.Billing
{
	#region Using Directives
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using Welririx.Core;
	using Welririx.Core.Business;
	#endregion

	/// <summary>The stored NSF setups.</summary>
	public interface INSFSetupCollection : IEnumerable
	{
		/// <summary>The number of setups loaded.</summary>
		int Count { get; }
		/// <summary>Loads every stored setup.</summary>
		Result Load();
	}

	/// <summary>The NSF setup collection component over table NSFSetup.</summary>
	public class NSFSetupCollection : BusinessComponent, INSFSetupCollection
	{
		/// <summary>The setups loaded.</summary>
		private readonly List<INSFSetup> m_NSFSetups = new List<INSFSetup>();

		/// <summary>The number of setups loaded.</summary>
		public int Count
		{
			get { return m_NSFSetups.Count; }
		}

		/// <summary>Loads every stored setup, in key order.</summary>
		public Result Load()
		{
			DataTable l_Table = new DataTable();
			Result l_Result = Query(ref l_Table, NSFSetup.m_Select + " ORDER BY s.NSFSetupKey");
			foreach (DataRow l_Row in l_Table.Rows)
			{
				NSFSetup l_NSFSetup = new NSFSetup();
				l_NSFSetup.Fill(l_Row);
				m_NSFSetups.Add(l_NSFSetup);
			}
			return l_Result;
		}

		/// <summary>Enumerates the setups loaded.</summary>
		public IEnumerator GetEnumerator()
		{
			return m_NSFSetups.GetEnumerator();
		}
	}
}
