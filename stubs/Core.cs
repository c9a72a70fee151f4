// Stand-in for the platform that the Billing module is written against (Welririx.Core); not the real platform.
namespace Welririx.Core
{
	using System;
	using System.Resources;

	/// <summary>The severity of a Result.</summary>
	public enum ResultSeverity
	{
		/// <summary>The call worked.</summary>
		Success,
		/// <summary>The call worked, but a load found no row.</summary>
		NoDataFound,
		/// <summary>The call failed.</summary>
		Error
	}

	/// <summary>The outcome of a call: success, or an error with its message.</summary>
	public class Result
	{
		private readonly ResultSeverity m_Severity;

		/// <summary>Creates a result; the source and the code are not kept by the stand-in.</summary>
		public Result(object p_Source, long p_lCode, ResultSeverity p_Severity, string p_sMessage, Exception p_Exception = null)
		{
			m_Severity = p_Severity;
			Message = p_sMessage;
			Exception = p_Exception;
			IsNoDataFound = p_Severity == ResultSeverity.NoDataFound;
		}

		/// <summary>A new successful result.</summary>
		public static Result Success
		{
			get { return new Result(null, 0, ResultSeverity.Success, NullDefault.StringDefault); }
		}

		/// <summary>The message.</summary>
		public string Message { get; private set; }
		/// <summary>The exception behind an error, if any.</summary>
		public Exception Exception { get; private set; }
		/// <summary>True when a load found no row.</summary>
		public bool IsNoDataFound { get; private set; }

		/// <summary>True unless the result is an error.</summary>
		public bool IsSuccess
		{
			get { return m_Severity != ResultSeverity.Error; }
		}

		/// <summary>Joins two results: an error when either is one, keeping "no data found".</summary>
		public static Result operator +(Result p_First, Result p_Second)
		{
			Result l_Main = p_First.IsSuccess ? p_Second : p_First;
			Result l_Sum = new Result(null, 0, l_Main.m_Severity, l_Main.Message, l_Main.Exception);
			l_Sum.IsNoDataFound = p_First.IsNoDataFound || p_Second.IsNoDataFound;
			return l_Sum;
		}
	}

	/// <summary>The values that stand for "none".</summary>
	public static class NullDefault
	{
		/// <summary>No integer.</summary>
		public const int IntDefault = int.MinValue;
		/// <summary>No string.</summary>
		public const string StringDefault = "";
	}

	/// <summary>Casts values, giving the null defaults for null and DBNull.</summary>
	public static class Converter
	{
		/// <summary>Casts to int.</summary>
		public static int CastToInt(object p_Value)
		{
			return p_Value == null || p_Value is DBNull ? NullDefault.IntDefault : Convert.ToInt32(p_Value);
		}

		/// <summary>Casts to string.</summary>
		public static string CastToString(object p_Value)
		{
			return p_Value == null || p_Value is DBNull ? NullDefault.StringDefault : p_Value.ToString();
		}
	}

	/// <summary>A business component that is stored by key.</summary>
	public interface IComponent
	{
		/// <summary>Inserts the component.</summary>
		Result Add();
		/// <summary>Updates the component.</summary>
		Result Update();
		/// <summary>Loads the component by its key.</summary>
		Result LoadByKey();
	}

	/// <summary>The server application: component creation and message catalogs.</summary>
	public static class ServerApplication
	{
		/// <summary>The message catalogs.</summary>
		public static LocalStrings Strings { get; } = new LocalStrings();

		/// <summary>Creates the class whose full name is the moniker, or null when there is none.</summary>
		public static object NewComponent(string p_sMoniker, object p_User)
		{
			foreach (System.Reflection.Assembly l_Assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type l_Type = l_Assembly.GetType(p_sMoniker);
				if (l_Type != null)
					return Activator.CreateInstance(l_Type);
			}
			return null;
		}
	}

	/// <summary>Reads texts from the caller class's message catalog, its embedded .resx.</summary>
	public class LocalStrings
	{
		/// <summary>The text with the id, empty when the catalog has none.</summary>
		public string LoadLocalString(string p_sId, object p_Caller)
		{
			Type l_Type = p_Caller.GetType();
			return new ResourceManager(l_Type.FullName, l_Type.Assembly).GetString(p_sId) ?? NullDefault.StringDefault;
		}

		/// <summary>Puts the text with the id, formatted with the arguments, into p_sText.</summary>
		public Result LoadLocalString(ref string p_sText, object p_Caller, string p_sId, params object[] p_Args)
		{
			p_sText = string.Format(LoadLocalString(p_sId, p_Caller), p_Args);
			return Result.Success;
		}
	}
}
