/*
 * Opcode numbers for the event interpreter; play dispatches values 0 through 27 to its own
 * handlers.
 */
using UnityEngine;

public class BelraLor_EventHeader
{
	public const int EV_NULL = 0;

	public const int EV_FINISH = 1;

	public const int EV_JUMP = 2;

	public const int EV_CALL_BLOCK = 3;

	public const int EV_BACK_BLOCK = 4;

	public const int EV_CHECK_NUMBER = 5;

	public const int EV_START_EVENT = 6;

	public const int EV_CHANGE_EVENT = 7;

	public const int EV_START_SUB_EVENT = 8;

	public const int EV_WAIT = 9;

	public const int EV_EF_ON = 10;

	public const int EV_EF_OFF = 11;

	public const int EV_SET_INT = 12;

	public const int EV_SET_PLAYER = 13;

	public const int EV_CHECK_INT = 14;

	public const int EV_CHECK_PLAYER = 15;

	public const int EV_SET_PTOI = 16;

	public const int EV_SET_ITOP = 17;

	public const int EV_SET_ITOI = 18;

	public const int EV_SET_PTOP = 19;

	public const int EV_ADD_INT = 20;

	public const int EV_ADD_PLAYER = 21;

	public const int EV_TALK = 22;

	public const int EV_SELECT = 23;

	public const int EV_ACTIVE_LIST = 24;

	public const int EV_DELETE_LIST = 25;

	public const int EV_ON_LIST = 26;

	public const int EV_OFF_LIST = 27;

	/// <summary>
	/// First value outside the built-in set; it and higher values reach gameEvent through the
	/// default case of play.
	/// </summary>
	public const int EV_BASE_EVENT_LENGTH = 28;
}
