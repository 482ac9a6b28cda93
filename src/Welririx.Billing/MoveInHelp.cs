using System;
using System.Data;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.CRM;

namespace Welririx.Billing
{
	/// <summary>
	/// A help link of a move-in screen (table "MoveInHelp"), pointing to a knowledge-base article.
	/// </summary>
	public class MoveInHelp : BusinessComponent, IMoveInHelp
	{
		#region Constants
		private const string m_TABLE = "MoveInHelp";
		private const string m_KEY = "MoveInHelpKey";

		// Columns of the help table the applets hand over
		private const string m_gcMoveInHelpKey = "gcMoveInHelpKey";
		private const string m_gcHelpLinkText = "gcHelpLinkText";
		private const string m_gcKnowledgeBaseKey = "gcKnowledgeBaseKey";
		private const string m_gcMoveInLine = "gcMoveInLine";
		private const string m_gcDisplayOrder = "gcDisplayOrder";
		private const string m_gcMoveInHelpMode = "gcMoveInHelpMode";
		#endregion

		private KnowledgeBase m_knowledgeBase;

		/// <summary>
		/// A fresh help link.
		/// </summary>
		public MoveInHelp()
			: base(m_TABLE, m_KEY)
		{
			DeclareField("MoveInLine", typeof(MoveInHelpLines), MoveInHelpLines.Top);
			DeclareField("HelpLinkText", typeof(string), NullDefault.StringDefault);
			DeclareField("KnowledgeBaseKey", typeof(int), NullDefault.IntDefault);
			DeclareField("DisplayOrder", typeof(int), NullDefault.IntDefault);
		}

		#region Properties

		/// <summary>Primary key.</summary>
		public int MoveInHelpKey
		{
			get { return Key; }
			internal set { Key = value; }
		}

		/// <summary>The screen or line of the link.</summary>
		public MoveInHelpLines MoveInLine
		{
			get { return GetField<MoveInHelpLines>("MoveInLine"); }
			internal set { SetField("MoveInLine", value); }
		}

		/// <summary>Text of the link.</summary>
		public string HelpLinkText
		{
			get { return GetField<string>("HelpLinkText") ?? NullDefault.StringDefault; }
			internal set { SetField("HelpLinkText", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Position of the link within its line (1..n).</summary>
		public int DisplayOrder
		{
			get { return GetField<int>("DisplayOrder"); }
			internal set { SetField("DisplayOrder", value); }
		}

		/// <summary>
		/// The linked article, read from the CRM module; never null.
		/// </summary>
		public KnowledgeBase KnowledgeBase
		{
			get
			{
				int iKnowledgeBaseKey = GetField<int>("KnowledgeBaseKey");
				if (m_knowledgeBase == null || m_knowledgeBase.KnowledgeBaseKey != iKnowledgeBaseKey)
				{
					m_knowledgeBase = new KnowledgeBase();
					m_knowledgeBase.KnowledgeBaseKey = iKnowledgeBaseKey;
					m_knowledgeBase.LoadByKey();
				}
				return m_knowledgeBase;
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Applies the rows of a help table by their mode (gcMoveInHelpMode): ADD inserts, UPDATE updates
		/// by gcMoveInHelpKey (a key of 1 or less inserts), DELETE deletes by key (a key of 1 or less does
		/// nothing), NONE does nothing.
		/// </summary>
		public Result ManageMoveInHelp(DataTable p_dtMoveInHelp)
		{
			Result result = Result.Success;
			result += MoveInSetupRows.ApplyRows<MoveInHelp>(p_dtMoveInHelp, m_gcMoveInHelpMode, m_gcMoveInHelpKey,
				(p_help, p_iKey) => p_help.MoveInHelpKey = p_iKey, (p_help, p_drRow) => p_help.Fill(p_drRow));
			return result;
		}
		#endregion

		#region Private Methods

		private void Fill(DataRow p_drMoveInHelp)
		{
			MoveInLine = (MoveInHelpLines)Enum.Parse(typeof(MoveInHelpLines), Converter.CastToString(p_drMoveInHelp[m_gcMoveInLine]), true);
			HelpLinkText = Converter.CastToString(p_drMoveInHelp[m_gcHelpLinkText]);
			SetField("KnowledgeBaseKey", Converter.CastToInt(p_drMoveInHelp[m_gcKnowledgeBaseKey]));
			DisplayOrder = Converter.CastToInt(p_drMoveInHelp[m_gcDisplayOrder]);
		}
		#endregion
	}

	/// <summary>
	/// Help links, ordered by line, then display order.
	/// </summary>
	public class MoveInHelpCollection : BusinessCollection, IMoveInHelpCollection
	{
		/// <summary>
		/// An empty collection.
		/// </summary>
		public MoveInHelpCollection()
			: base(() => new MoveInHelp())
		{
			SetOrderBy("MoveInLine ASC, DisplayOrder");
		}

		/// <summary>
		/// Loads the links of one line, in display order.
		/// </summary>
		public Result LoadMoveInHelp(MoveInHelpLines p_eMoveInLine)
		{
			Result result = Result.Success;
			result += Load("MoveInLine = " + (int)p_eMoveInLine);
			return result;
		}
	}
}
