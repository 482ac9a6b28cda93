/*
 * Enumerations naming move-in setup sections, the sections touched by a modify or cancel, and the
 * mode in which setup data is used.
 */
using Welririx.Core;

namespace Welririx.Billing
{
    #region MoveInSetup Configurations

    public enum MoveInSetupConfiguration : int
    {
        ADDRESS,
        CONTACT,
        MOVEINDATE,
        OPTIONALSERVICES,
        PROVIDEDSERVICES
    }


    
    public enum ModifyMoveInSetupConfiguration : int
    {
        CONFIRMATIONCONTACTINFO,
        SERVICES
    }

    public enum CancelMoveInSetupConfiguration : int
    {
        SERVICES
    }
	#endregion

	#region MoveInSetup Usage Mode

	/// <summary>
	/// Modes are consecutive numbers, not bit flags: UPDATE (3) equals DELETE | ADD, so test modes
	/// by equality.
	/// </summary>
	public enum MoveInSetupMode : int
	{
		/// <summary>None</summary>
		NONE = 0x00000000,
		/// <summary>Delete</summary>
		DELETE = 0x00000001,
		/// <summary>Add</summary>
		ADD = 0x00000002,
		/// <summary>Update</summary>
		UPDATE = 0x00000003
	}
	#endregion
}
