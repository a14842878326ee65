/*
 * Holds integer codes as compile-time constants: C_ names for commands and M_ names for messages,
 * including the password-change outcomes. Being const, the values are copied into callers when
 * they compile, so changing one needs those callers rebuilt.
 */
using UnityEngine;

public class Commands {
	//Commands
	public const int C_NONE 		= 0;//temploary fix
	public const int C_CONNECT 		= 199;
	public const int C_LOGIN 		= 2;
	public const int C_HTBT 		= 3;
	public const int C_TABLELIST 	= 4;
    public const int C_TABLEDETAIL 	= 6;
    public const int C_MOVE 		= 7;
    public const int C_LOGOUT 		= 15;
    public const int M_LEAVETABLE 	= 9;

	public const int C_CHANGE_PASSWORD  = 53;
	public const int M_CHANGE_PASSWORD = 1;
	public const int M_INVALID_OLD_PASSWORD	= 42;
	public const int M_MISMATCH_NEW_REPEAT_PASSWORD = 40;

}
