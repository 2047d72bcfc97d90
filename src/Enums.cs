/*
 * Declares plain enums and one interface shared across the game. None of them holds logic; the
 * only behaviour lies in the explicit numbers some members carry and in the Flags attribute on
 * GoShakeType.
 */
using System;

public enum AdroidActivityResultCodes {
	/// <summary>
	/// Values match Android's Activity result codes, where success is -1 and cancellation 0.
	/// </summary>
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
};

public enum CarControlType {
	None,
	Player,
	Traffic,
	Menu,
	Opponent
};

public enum GPAchievementState {
	STATE_UNLOCKED,
	STATE_REVEALED,
	STATE_HIDDEN
};

public enum GPAchievementType {
	TYPE_STANDARD,
	TYPE_INCREMENTAL
};

public enum GPBoardTimeSpan {
	/// <summary>
	/// Written in descending order but numbered explicitly, so TODAY is 0 and the int values rise
	/// from today to all time regardless of source order.
	/// </summary>
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
};

public enum GPCollectionType {
	GLOBAL,
	FRIENDS
};

public enum GPConnectionState {
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
};

public enum GPGameRequestType {
	/// <summary>
	/// Starts at 1, so default(GPGameRequestType), which is 0, names no member.
	/// </summary>
	TYPE_GIFT = 1,
	TYPE_WISH = 2
};

public enum GPLogLevel {
	VERBOSE,
	INFO,
	WARNING,
	ERROR
};

public enum GP_AppStateStatusCodes {
	/// <summary>
	/// The codes jump from 7 to 14 and from 15 to 2000, so casting an arbitrary int can produce an
	/// unnamed value; Enum.IsDefined tells these apart.
	/// </summary>
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	STATUS_DEVELOPER_ERROR = 7,
	STATUS_INTERRUPTED = 14,
	STATUS_TIMEOUT = 15,
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
};

public enum GP_GamesActivityResultCodes {
	/// <summary>
	/// Shares -1, 0 and 1 with AdroidActivityResultCodes, so the two can be compared through int
	/// casts; the added codes start at 10001.
	/// </summary>
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
	RESULT_RECONNECT_REQUIRED = 10001,
	RESULT_SIGN_IN_FAILED = 10002,
	RESULT_LICENSE_FAILED = 10003,
	RESULT_APP_MISCONFIGURED = 10004,
	RESULT_LEFT_ROOM = 10005,
	RESULT_NETWORK_FAILURE = 10006,
	RESULT_SEND_REQUEST_FAILED = 10007,
	RESULT_INVALID_ROOM = 10008
};

public enum GP_InvitationType {
	INVITATION_TYPE_REAL_TIME,
	INVITATION_TYPE_TURN_BASED
};

public enum GP_QuestSortOrder {
	SORT_ORDER_RECENTLY_UPDATED_FIRST,
	SORT_ORDER_ENDING_SOON_FIRST
};

public enum GP_QuestState {
	/// <summary>
	/// Starts at 1, so a zero value matches no state.
	/// </summary>
	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6
};

public enum GP_RTM_MessageType {
	/// <summary>
	/// A separate type from GP_RTM_PackageType with the same two choices in the same order, so
	/// converting between them by int value maps Reliable to RELIABLE.
	/// </summary>
	Reliable,
	Unreliable
};

public enum GP_RTM_PackageType {
	RELIABLE,
	UNRELIABLE
};

public enum GP_RTM_ParticipantStatus {
	STATUS_NOT_INVITED_YET,
	STATUS_INVITED,
	STATUS_JOINED,
	STATUS_DECLINED,
	STATUS_LEFT,
	STATUS_FINISHED,
	STATUS_UNRESPONSIVE
};

public enum GP_RTM_RoomStatus {
	/// <summary>
	/// ROOM_VARIANT_DEFAULT is -1, which keeps it apart from the room statuses numbered 0 to 3.
	/// </summary>
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING = 2,
	ROOM_STATUS_ACTIVE = 3
};

public enum GP_TBM_MatchStatus {
	MATCH_STATUS_AUTO_MATCHING,
	MATCH_STATUS_ACTIVE,
	MATCH_STATUS_COMPLETE,
	MATCH_STATUS_EXPIRED,
	MATCH_STATUS_CANCELED
};

public enum GP_TBM_MatchTurnStatus {
	MATCH_TURN_STATUS_INVITED,
	MATCH_TURN_STATUS_MY_TURN,
	MATCH_TURN_STATUS_THEIR_TURN,
	MATCH_TURN_STATUS_COMPLETE
};

public enum GP_TBM_MatchesSortOrder {
	SORT_ORDER_MOST_RECENT_FIRST,
	SORT_ORDER_SOCIAL_AGGREGATION
};

public enum GameType {
	OneWay,
	TwoWay,
	OneOnOne
};

public enum GoDuplicatePropertyRuleType {
	None,
	RemoveRunningProperty,
	DontAddCurrentProperty
};

public enum GoLogLevel {
	None,
	Info,
	Warn,
	Error
};

public enum GoLookAtType {
	None,
	NextPathNode,
	TargetTransform
};

public enum GoLoopType {
	RestartFromBeginning,
	PingPong
};

/// <summary>
/// Members are powers of two so they can be combined bitwise: Position | Eulers is 5, and HasFlag
/// tests each part.
/// </summary>
[Flags]
public enum GoShakeType {
	Position = 1,
	Scale = 2,
	Eulers = 4
};

public enum GoSmoothingType {
	Lerp,
	Slerp
};

public enum GoSplineType {
	StraightLine,
	QuadraticBezier,
	CubicBezier,
	CatmullRom
};

public enum GoTweenState {
	Running,
	Paused,
	Complete,
	Destroyed
};

public enum GoUpdateType {
	Update,
	LateUpdate,
	FixedUpdate,
	TimeScaleIndependentUpdate
};

public enum GoogleGender {
	Unknown,
	Male,
	Female
};

public interface IGenericProperty {
	string propertyName { get; }
}

public enum MenuAlignment {
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	TopRight
};

public enum MoPubLocationAwareness {
	TRUNCATED,
	DISABLED,
	NORMAL
};

public enum OSNotificationPermission {
	NotDetermined,
	Authorized,
	Denied
};

public enum PlayerControlType {
	Keyboard,
	Touch,
	Tilt
};

public enum TimeOfDay {
	Day,
	Night
};

public enum WaterMovementType {
	/// <summary>
	/// Members are lowercase, so ToString and a case-sensitive Enum.Parse use exactly these
	/// spellings.
	/// </summary>
	directional,
	island,
	flowmap,
	still
};
