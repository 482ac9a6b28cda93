using System;
using System.Data;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.CDR.Building;

namespace Welririx.Billing
{
	#region Text And Code Fields

	/// <summary>
	/// A message of the move-in setup. Its text is a field of the setup record, so setting it marks
	/// the setup dirty and saves with it.
	/// </summary>
	public class MoveInSetupText
	{
		private readonly MoveInSetup m_owner;
		private readonly string m_sField;

		internal MoveInSetupText(MoveInSetup p_owner, string p_sField)
		{
			m_owner = p_owner;
			m_sField = p_sField;
		}

		/// <summary>
		/// The text; never null.
		/// </summary>
		public string Text
		{
			get { return m_owner.GetText(m_sField); }
			set { m_owner.SetValue(m_sField, value ?? NullDefault.StringDefault); }
		}
	}

	/// <summary>
	/// A reference by code (log type, reading request resolution) kept in a field of the setup record.
	/// </summary>
	public class MoveInSetupCode
	{
		private readonly MoveInSetup m_owner;
		private readonly string m_sField;

		internal MoveInSetupCode(MoveInSetup p_owner, string p_sField)
		{
			m_owner = p_owner;
			m_sField = p_sField;
		}

		/// <summary>
		/// The code; never null.
		/// </summary>
		public string Code
		{
			get { return m_owner.GetText(m_sField); }
			set { m_owner.SetValue(m_sField, value ?? NullDefault.StringDefault); }
		}
	}
	#endregion

	#region CDR Building Application Type

	/// <summary>
	/// The CDR building application type of the setup: its key is a field of the setup record
	/// (CDRBuildingApplicationTypeKey); its code is read from the CDR module.
	/// </summary>
	public class MoveInSetupApplicationType
	{
		private readonly MoveInSetup m_owner;
		private readonly string m_sField;
		private BuildingApplicationType m_applicationType;

		internal MoveInSetupApplicationType(MoveInSetup p_owner, string p_sField)
		{
			m_owner = p_owner;
			m_sField = p_sField;
		}

		/// <summary>
		/// Key of the application type; 1 or less means none.
		/// </summary>
		public int ApplicationTypeKey
		{
			get { return m_owner.GetValue<int>(m_sField); }
			set { m_owner.SetValue(m_sField, value); }
		}

		/// <summary>
		/// Code of the application type: the stored one of the key, or the one typed in since.
		/// </summary>
		public string ApplicationType
		{
			get { return Current().ApplicationType; }
			set { Current().ApplicationType = value; }
		}

		/// <summary>
		/// Looks up the current code and keeps its key. An unknown code gives success with NoDataFound.
		/// </summary>
		public Result GetApplicationTypeByCode()
		{
			Result result = Result.Success;
			BuildingApplicationType applicationType = Current();
			result += applicationType.GetApplicationTypeByCode();
			if (result.IsSuccess && !result.IsNoDataFound)
			{
				ApplicationTypeKey = applicationType.ApplicationTypeKey;
			}
			return result;
		}

		/// <summary>
		/// Forgets a code typed in, after the setup is loaded again.
		/// </summary>
		internal void Reset()
		{
			m_applicationType = null;
		}

		private BuildingApplicationType Current()
		{
			if (m_applicationType == null || m_applicationType.ApplicationTypeKey != ApplicationTypeKey)
			{
				m_applicationType = new BuildingApplicationType();
				m_applicationType.ApplicationTypeKey = ApplicationTypeKey;
				m_applicationType.LoadByKey();
			}
			return m_applicationType;
		}
	}
	#endregion

	#region Table Rows

	/// <summary>
	/// Applies the rows of the tables the applets hand over (help links, customer searches).
	/// </summary>
	internal static class MoveInSetupRows
	{
		internal const long FAILEDOperation = 1;

		/// <summary>
		/// Applies each row of a table by the MoveInSetupMode name in its mode column (empty or "0" is NONE):
		/// ADD inserts, UPDATE updates by the key column (a key of 1 or less inserts), DELETE deletes by key
		/// (a key of 1 or less does nothing), NONE does nothing. p_setKey sets a record's key, p_fill copies
		/// the row into it.
		/// </summary>
		internal static Result ApplyRows<T>(DataTable p_dtTable, string p_sModeColumn, string p_sKeyColumn,
			Action<T, int> p_setKey, Action<T, DataRow> p_fill) where T : IComponent, new()
		{
			Result result = Result.Success;
			foreach (DataRow row in p_dtTable.Rows)
			{
				string sMode = Converter.CastToString(row[p_sModeColumn]);
				MoveInSetupMode eMode = sMode.Length == 0 ? MoveInSetupMode.NONE : (MoveInSetupMode)Enum.Parse(typeof(MoveInSetupMode), sMode, true);
				int iKey = Converter.CastToInt(row[p_sKeyColumn]);
				T record = new T();
				if (eMode == MoveInSetupMode.DELETE && iKey > 1)
				{
					p_setKey(record, iKey);
					result += record.Delete();
				}
				else if (eMode == MoveInSetupMode.UPDATE && iKey > 1)
				{
					p_setKey(record, iKey);
					result += record.LoadByKey();
					if (result.IsSuccess)
					{
						p_fill(record, row);
						result += record.Update();
					}
				}
				else if (eMode == MoveInSetupMode.ADD || eMode == MoveInSetupMode.UPDATE)
				{
					p_fill(record, row);
					result += record.Add();
				}
				if (!result.IsSuccess)
				{
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// "Yes" / "No" (or true / false) of a cell.
		/// </summary>
		internal static bool ToBool(object p_value)
		{
			return Converter.StringToBoolean(Converter.CastToString(p_value));
		}
	}
	#endregion
}
