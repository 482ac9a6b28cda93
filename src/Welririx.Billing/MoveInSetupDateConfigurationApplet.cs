using System;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Clerical;
using Welririx.Core.Office;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Billing
{
	/// <summary>
	/// Contains methods and information related to the move in date section configuration. 
	/// </summary>
	public class MoveInSetupDateConfigurationApplet : ChildVisualApplet
	{
		/// <summary>
		/// Result codes this applet reports. NULLComponent marks a MoveInSetup component missing
		/// from the component list.
		/// </summary>
		public struct ResultCodesApplet
		{
			public const Int64 NULLComponent = 0;
		}


		private	const	string m_MOVEINSETUP			= "MoveInSetup";
		private	const	string m_MOVEINSETUPMoniker		= "Welririx.Billing.MoveInSetup";

		// Page information
		private	const string m_PAGEUrl		= "MoveInSetupDateConfiguration.aspx";
		private const string m_PAGETitle	= "Move In Date Section Configuration";
		private const int m_PAGEWidth		= 460;
		private const int m_PAGEHeight		= 170;

		protected override string PageUrl
		{
			get
			{
				return base.PagePath + "/" + m_PAGEUrl;
			}
		}
		
		#region Applet Interface

		/// <summary>
		/// MoveInSetup collection is created here. All other collections created in the subform should be created here.
		/// </summary>
		/// <returns></returns>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;
			result += base.SetDefaultValues();

			if (result.IsSuccess)
			{   
				// Create the MoveInSetup business object
				IMoveInSetup				moveInSetup;
				// If the component cannot be created as IMoveInSetup, nothing is added and the
				// result stays successful. The missing component is only reported later, by
				// InitView, InitialLoad or save.
				moveInSetup = ServerApplication.NewComponent(m_MOVEINSETUPMoniker, base.CurrentUser) as IMoveInSetup;
				if (moveInSetup != null)
				{   
					// Add the new obj to the complist
					base.CompList.Add(moveInSetup, m_MOVEINSETUP);
				}
			}
			return result;
		}

		/// <summary>
		/// Clear the values from the session state. Should be called in OnClose(), CallingComponentReferenceDelegate(), or BackTraking().
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
		}

		/// <summary>
		/// Sets the MoveInSetup key and opens the page.
		/// </summary>
		public Result InitView(int p_iMoveInSetupKey)
		{
			Result result = Result.Success;

			IMoveInSetup	moveInSetup	= CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
			if (moveInSetup != null)
			{
				// Set the key before the window opens, because InitialLoad loads the entity by
				// this key.
				moveInSetup.MoveInSetupKey = p_iMoveInSetupKey;
			}
			else 
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null reference to MoveInSetup object in InitView().");
			}

			if (result.IsSuccess)
			{
				// The window opens only when the key could be set.
				result += this.OpenModalWindow(PageUrl, m_PAGEWidth, m_PAGEHeight, m_PAGETitle);
			}
			return result;
		}

		/// <summary>
		/// Set all the values for the app.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			result += base.InitialLoad();

			if (result.IsSuccess)
			{
				IMoveInSetup moveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
				if (moveInSetup != null)
				{
					result += moveInSetup.LoadByKey();
				}
				else 
				{
					result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null reference to MoveInSetup object in InitialLoad().");
				}
			}
			return result;
		}

		/// <summary>
		/// Executed when the save control is executed implements transaction handling. 
		/// </summary>
		public Result OnSaveMoveInSetupDate()
		{
			Result result = Result.Success;

			// Find the MoveInSetup collection.
			IMoveInSetup	moveInSetup	= CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
			
			if (moveInSetup != null)
			{
				// A clean entity closes the window without an update and without the "Updated"
				// close value. A failed update leaves the window open.
				if (moveInSetup.IsDirty())
				{
					result += moveInSetup.Update();
					
					if (result.IsSuccess)
						result += CloseModalView(true, "Updated");
				}
				else
				{
					result += CloseModalView();
				}
			}
			else 
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null reference to MoveInSetup object in OnSaveMoveInSetupDate().");
			}

			return result;
		} // OnSaveMoveInSetupDate()
		#endregion
	} // MoveInSetupDateConfigurationApplet
}
