/*
 * Shared vocabulary for the rest of the game. It holds enumerations naming airports, baggage,
 * passengers, aircraft, animations, UI boxes, buttons, achievements and the states of several
 * state machines, plus two bit-overlay structs and two plain analytics records. Nothing here runs:
 * other code stores these values, switches on them, and uses the trailing NUM_ members as counts
 * for arrays and loops. Almost every enum is numbered implicitly from zero, so each member's value
 * depends on its position. Reordering or inserting members changes the value of every member after
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

/// <summary>
/// NUM_AIRPORTS is a count, not an airport: the nine airports take values 0 to 8, so NUM_AIRPORTS
/// is 9, one past the last valid index.
/// </summary>
public enum eAirports
{
    AP_TRAINEE,
    AP_HONOLULU,
    AP_LAS_VEGAS,
    AP_CHICAGO,
    AP_ASPEN,
    AP_LONDON,
    AP_NORTH_POLE,
    AP_MOON,
    AP_SIM,

    NUM_AIRPORTS
};

/// <summary>
/// Only one real member, so NUM_AD_TYPES is 1.
/// </summary>
public enum eAdType
{
    BUCKS,

    NUM_AD_TYPES
};

public enum eConveyState
{
    CS_ROLL_RIGHT,
    CS_ROLL_LEFT,
    CS_STOP
};

/// <summary>
/// There is no count sentinel here, and the trailing comma after PS_GETTING_SAT_ON adds no member,
/// so the last state has value 9.
/// </summary>
public enum ePlayerState
{
    PS_IDLE,
    PS_WALKING_TO_CONVEYOR,
    PS_WALKING_TO_SINK,
    PS_TURNING,
    PS_INSPECTING_BAGGAGE,
    PS_DONE_INSPECTING,
    PS_OPENING_BAG,
    PS_OPENING_INSPECT_BAG,
    PS_INVESTIGATING_CONTENTS,
    PS_GETTING_SAT_ON,
};

/// <summary>
/// The nineteen animations take values 0 to 18 and NUM_GUARD_ANIMS is 19. A new animation must go
/// above the sentinel to keep the count right.
/// </summary>
public enum eGuardAnims
{
    GA_RUMMAGE,
    GA_RUMMAGE_2,
    GA_SHRUG,
    GA_SHRUG_2,
    GA_PUNCH,
    GA_UPPERCUT,
    GA_KICK,
    GA_PANIC,
    GA_STAND,
    GA_STOP,
    GA_GRAB,
    GA_THROW,
    GA_GO,
    GA_POINT,
    GA_WAIT_BAG,
    GA_READY,
    GA_READY_2,
    GA_TOSS_BAG_LEFT,
    GA_TOSS_BAG_RIGHT,

    NUM_GUARD_ANIMS
};

/// <summary>
/// BA_BAGGAGE_CLOSED is 0, so a default-initialised field of this type reads as closed.
/// </summary>
public enum eBaggageAnims
{
    BA_BAGGAGE_CLOSED,
    BA_BAGGAGE_OPEN,
};

/// <summary>
/// Seven animations, so NUM_PLAYER_ANIMS is 7.
/// </summary>
public enum ePlayerAnims
{
    PA_WALK,
    PA_HAND_FORWARD,
    PA_HAND_BACK,
    PA_TAKE_A_LOOK,
    PA_INSPECT_CLOSED,
    PA_INSPECT_OPEN,
    PA_OPEN_CLOSE_INVESTIGATE_OPEN,

    NUM_PLAYER_ANIMS
};

/// <summary>
/// Enum members are scoped to their type, so these BS_ names do not collide with the BS_ members of
/// eButtonState. A default value of this type is BS_SPAWN.
/// </summary>
public enum eBaggageState
{
    BS_SPAWN,
    BS_CONVEY_IN,
    BS_IN_SCANNER,
    BS_CONVEY_OUT,
    BS_DONE,
    BS_WAITCHECK,
    BS_THROWRIGHT,
    BS_THROWLEFT,
    BS_EXIT,
    BS_VOID
};

/// <summary>
/// Twenty-three bag types take 0 to 22 and BT_NUM_BAGS is 23. The four BT_SIM_ types sit just
/// before the sentinel at 19 to 22.
/// </summary>
public enum eBaggageType
{
    BT_BRIEFCASE,
    BT_CARRYON,
    BT_PURSE,
    BT_DUFFLE,
    BT_UKULELE,
    BT_FISH,
    BT_LAPTOP,
    BT_HAT,
    BT_FLAMINGO,
    BT_VIOLIN,
    BT_GHETTO_BLASTER,
    BT_SKIIS,
    BT_SKII_BAG,
    BT_UMBRELLA,
    BT_BOBBY_HAT,
    BT_EASY_PRESENT,
    BT_HARD_PRESENT,
    BT_ALIEN_PURSE,
    BT_ROBOT_HEAD,
    BT_SIM_BRIEFCASE,
    BT_SIM_CARRYON,
    BT_SIM_TRAY,
    BT_SIM_DUFFLE,

    BT_NUM_BAGS,
}

/// <summary>
/// CMP_SPECIAL_RANDOM is 0, so a zero or default value selects random rather than none;
/// CMP_SPECIAL_NONE is 5.
/// </summary>
public enum eCMPassengerBehaviour
{
    CMP_SPECIAL_RANDOM,
    CMP_SPECIAL_FIRST_CLASS,
    CMP_SPECIAL_HOLD,
    CMP_SPECIAL_FLIGHT_CREW,
    CMP_SPECIAL_MARSHAL,
    CMP_SPECIAL_NONE,
}

/// <summary>
/// As with the behaviour enum, RANDOM is 0 and the difficulties run from EASY at 1 to IMPOSSIBLE at
/// 4.
/// </summary>
public enum eCMPassengerDiff
{
    CMP_DIFF_RANDOM,
    CMP_DIFF_EASY,
    CMP_DIFF_MEDIUM,
    CMP_DIFF_HARD,
    CMP_DIFF_IMPOSSIBLE,
}

public enum eCMPassengerIllegalItems
{
    CMP_ILLEGAL_RANDOM,

    /// <summary>
    /// The explicit 1 equals the value this member would get implicitly. After it, CMP_ILLEGAL_1 is
    /// 2, _2 is 3 and _3 is 4, so each numbered member is one more than the number in its name.
    /// </summary>
    CMP_ILLEGAL_NONE = 1,
    CMP_ILLEGAL_1,
    CMP_ILLEGAL_2,
    CMP_ILLEGAL_3,
}

public enum eAirCraftType
{
    ACT_12_SEATER,
    ACT_18_SEATER,
    ACT_24_SEATER,
    ACT_12_SIM,
    ACT_24_SIM,

    /// <summary>
    /// The explicit -1 keeps ACT_RANDOM outside the 0 to 4 used by real aircraft types even though
    /// it is declared last; without it, it would be 5. A default value of this type is
    /// ACT_12_SEATER, not random.
    /// </summary>
    ACT_RANDOM = -1,
}

public enum eAirCraftState
{
    ACS_MOVE_IN,
    ACS_MOVE_OUT,
    ACS_FILL,
    ACS_WAIT_NEXT,
    ACS_FULL,
    ACS_DONE,
}

/// <summary>
/// AS_NUM_ICONS is 6, counting the six seat states from AS_EMPTY at 0 to AS_SECURITY_BREACH at 5.
/// </summary>
public enum eAirCraftSeat
{
    AS_EMPTY,
    AS_FULL,
    AS_ILLEGAL,
    AS_MARSHAL,
    AS_CREW,
    AS_SECURITY_BREACH,
    AS_NUM_ICONS,
}

public enum eAwardBucksState
{
    ABS_IDLE,
    ABS_WIPE_IN,
    ABS_COUNT,
    ABS_WAIT_COUNT
}

public enum eCMStyle
{
    CMT_LINE_MANAGEMENT,
    CMT_PURE_SCANNING,
    CMT_SPEED,
    CMT_MEMORY,
    CMT_PUZZLE,
    CMT_HIGH_STAKES,
    CMT_EXTREME,
}

/// <summary>
/// MCMT_TRAINEE is inserted at 0, so every other member is one higher than its eCMStyle
/// counterpart. For example, CMT_SPEED is 2 while MCMT_SPEED is 3, so a direct cast between the two
/// enums lands on the neighbouring style unless one is added or subtracted.
/// </summary>
public enum eMissionCMStyle
{
    MCMT_TRAINEE,
    MCMT_LINE_MANAGEMENT,
    MCMT_PURE_SCANNING,
    MCMT_SPEED,
    MCMT_MEMORY,
    MCMT_PUZZLE,
    MCMT_HIGH_STAKES,
    MCMT_EXTREME,
}

/// <summary>
/// Seventeen passengers take values 0 to 16; there is no count member.
/// </summary>
public enum eEasyPassengers
{
    PL_1_TYPE_1,
    PL_1_TYPE_2,
    PL_1_TYPE_3,
    PL_1_TYPE_4,
    PL_1_UKULELE,
    PL_1_FISH,
    PL_1_HAT,
    PL_1_VIOLIN,
    PL_1_FC_1,
    PL_1_FC_2,
    PL_1_SKIIER_MALE,
    PL_1_SKIIER_FEMALE,
    PL_1_EASY_ELVE,
    PL_1_SIM_1,
    PL_1_SIM_2,
    PL_1_SIM_3,
    PL_1_SIM_4,
}

/// <summary>
/// The 125 boxes take values 0 to 124, so NUM_GEN_BOXES is 125.
/// </summary>
public enum eGenBox
{
    SIM_CLOSE_BUTTON,
    SIM_MENU_TALLBUTTON_RED,
    SIM_MENU_TALLBUTTON_L,
    SIM_MENU_TALLBUTTON_GREEN,
    WHITE_1X1,
    SIM_MENU_TAB_ALLOWED,
    SIM_MENU_TAB_PROHIBITED,
    SIM_MENU_NEWBADGE,
    SIM_MENU_DIVIDER,
    SIM_MENU_CONTINUE_BUTTON,
    SIM_MENU_BORDER_T,
    SIM_MENU_BORDER_M,
    SIM_MENU_BORDER_B,
    SIM_MENU_FALSEPOSITIVES_ILLUSTRATION,
    SIM_MENU_SECURITYBREACH_ILLUSTRATION,
    SIM_MENU_TIMESUP_ILLUSTRATION,
    SIM_MENU_LEVELCOMPLETE_ILLUSTRATION,
    MENU_XRAYBUCK,
    SIM_STAR_EMPTY_BLUE,
    SIM_STAR_FILLED,
    /// <summary>
    /// The seven SIM_CHALLENGEIMAGE_ boxes, values 20 to 26, appear in the same order as the
    /// members of eChallengeIntroImage. So that enum's value plus 20 lands on the box of the same
    /// name, which holds only while nothing is inserted above or between them.
    /// </summary>
    SIM_CHALLENGEIMAGE_ACCURACY,
    SIM_CHALLENGEIMAGE_ASSESSMENT,
    SIM_CHALLENGEIMAGE_LOWPREVALENCE,
    SIM_CHALLENGEIMAGE_NEWINTEL_ADD,
    SIM_CHALLENGEIMAGE_NEWINTEL_HIGHLIGHT,
    SIM_CHALLENGEIMAGE_NEWINTEL_REMOVE,
    SIM_CHALLENGEIMAGE_SPEED,
    SIM_MENU_CHALLENGEPOPUPHEADER,
    RANDLAB_ITEMLOG_ICON,
    SIM_FOOTER_BUTTON_RED,
    SIM_FOOTER_BUTTON_GREEN,
    SIM_STAR_EMPTY_RESULTS,
    SIM_STAR_FILLED_RESULTS,
    SIM_BONUS_EMPTY,
    SIM_BONUS_CORRECT,
    SIM_BONUS_INCORRECT,
    SIM_MENU_MISSIONSELECTHEADER,
    SIM_MENU_MISSIONSELECTBODY,
    SIM_MENU_MISSIONSELECTFOOTER,
    SIM_MENU_TALLBUTTON_LOCKED,
    SIM_STAR_LOCKED,
    SIM_STAR_EMPTY_RED,
    SIM_LOCK,
    SIM_STAR_SMALL,
    SIM_DESK_SIDE,
    SCANNER_DESK_LEFT,
    /// <summary>
    /// Sixty-three consecutive achievement images take values 46 to 108, the same number as the
    /// real members of eAchievement.
    /// </summary>
    SIM_ACHIEVEMENT_01,
    SIM_ACHIEVEMENT_02,
    SIM_ACHIEVEMENT_03,
    SIM_ACHIEVEMENT_04,
    SIM_ACHIEVEMENT_05,
    SIM_ACHIEVEMENT_06,
    SIM_ACHIEVEMENT_07,
    SIM_ACHIEVEMENT_08,
    SIM_ACHIEVEMENT_09,
    SIM_ACHIEVEMENT_10,
    SIM_ACHIEVEMENT_11,
    SIM_ACHIEVEMENT_12,
    SIM_ACHIEVEMENT_13,
    SIM_ACHIEVEMENT_14,
    SIM_ACHIEVEMENT_15,
    SIM_ACHIEVEMENT_16,
    SIM_ACHIEVEMENT_17,
    SIM_ACHIEVEMENT_18,
    SIM_ACHIEVEMENT_19,
    SIM_ACHIEVEMENT_20,
    SIM_ACHIEVEMENT_21,
    SIM_ACHIEVEMENT_22,
    SIM_ACHIEVEMENT_23,
    SIM_ACHIEVEMENT_24,
    SIM_ACHIEVEMENT_25,
    SIM_ACHIEVEMENT_26,
    SIM_ACHIEVEMENT_27,
    SIM_ACHIEVEMENT_28,
    SIM_ACHIEVEMENT_29,
    SIM_ACHIEVEMENT_30,
    SIM_ACHIEVEMENT_31,
    SIM_ACHIEVEMENT_32,
    SIM_ACHIEVEMENT_33,
    SIM_ACHIEVEMENT_34,
    SIM_ACHIEVEMENT_35,
    SIM_ACHIEVEMENT_36,
    SIM_ACHIEVEMENT_37,
    SIM_ACHIEVEMENT_38,
    SIM_ACHIEVEMENT_39,
    SIM_ACHIEVEMENT_40,
    SIM_ACHIEVEMENT_41,
    SIM_ACHIEVEMENT_42,
    SIM_ACHIEVEMENT_43,
    SIM_ACHIEVEMENT_44,
    SIM_ACHIEVEMENT_45,
    SIM_ACHIEVEMENT_46,
    SIM_ACHIEVEMENT_47,
    SIM_ACHIEVEMENT_48,
    SIM_ACHIEVEMENT_49,
    SIM_ACHIEVEMENT_50,
    SIM_ACHIEVEMENT_51,
    SIM_ACHIEVEMENT_52,
    SIM_ACHIEVEMENT_53,
    SIM_ACHIEVEMENT_54,
    SIM_ACHIEVEMENT_55,
    SIM_ACHIEVEMENT_56,
    SIM_ACHIEVEMENT_57,
    SIM_ACHIEVEMENT_58,
    SIM_ACHIEVEMENT_59,
    SIM_ACHIEVEMENT_60,
    SIM_ACHIEVEMENT_61,
    SIM_ACHIEVEMENT_62,
    SIM_ACHIEVEMENT_63,
    SIM_ACHIEVEMENT_LOCKED,
    SIM_ACHIEVEMENT_BACKDROP,
    SCANNER_ACHIEVEMENTPOPUP,
    MMC_AD_CLOSE,
    PASSENGERICON_CREW,
    PASSENGERICON_EMPTY,
    PASSENGERICON_FULL,
    PASSENGERICON_ILLEGAL,
    PASSENGERICON_MARSHAL,
    MENU_GIANT_X,
    MENU_GIANTCHECK,
    SIM_PASSENGERICON_EMPTY,
    SIM_PASSENGERICON_FULL,
    SIM_PASSENGERICON_ILLEGAL,
    SIM_PASSENGERICON_MISS,
    SIM_TUTORIAL_48,

    NUM_GEN_BOXES
};

public enum eButtonState
{
    BS_OFF,
    BS_ON,
    BS_COOLDOWN
};

public enum eBagItemDifficulty
{
    BID_EASY,
    BID_MEDIUM,
    BID_HARD,
    BID_VERY_HARD
};

/// <summary>
/// The groups are interleaved rather than contiguous. Eagle-eye levels 1 and 2 are 1 and 3, with
/// hard-worker level 1 at 2 between them, and hard-worker levels 2 to 10 only resume at 17. So a
/// level in those two series cannot be reached by adding to one base value. NUM_ACHIEVEMENT_IDS is
/// 63.
/// </summary>
public enum eAchievement
{
    AID_FRESH_START,

    AID_EAGLE_EYE_LEVEL_1,
    AID_HARD_WORKER_LEVEL_1,
    AID_EAGLE_EYE_LEVEL_2,
    AID_GRADUATION,
    AID_EAGLE_EYE_LEVEL_3,
    AID_EAGLE_EYE_LEVEL_4,
    AID_EAGLE_EYE_LEVEL_5,
    AID_EAGLE_EYE_LEVEL_6,
    AID_EAGLE_EYE_LEVEL_7,
    AID_EAGLE_EYE_LEVEL_8,
    AID_EAGLE_EYE_LEVEL_9,
    AID_EAGLE_EYE_LEVEL_10,

    AID_2X_BONUS,
    AID_3X_BONUS,
    AID_4X_BONUS,
    AID_5X_BONUS,

    AID_HARD_WORKER_LEVEL_2,
    AID_HARD_WORKER_LEVEL_3,
    AID_HARD_WORKER_LEVEL_4,
    AID_HARD_WORKER_LEVEL_5,
    AID_HARD_WORKER_LEVEL_6,
    AID_HARD_WORKER_LEVEL_7,
    AID_HARD_WORKER_LEVEL_8,
    AID_HARD_WORKER_LEVEL_9,
    AID_HARD_WORKER_LEVEL_10,

    /// <summary>
    /// From here the accuracy, timely, speed and consistent series are each five consecutive
    /// values: 26 to 30, 31 to 35, 36 to 40 and 41 to 45.
    /// </summary>
    AID_ACCURACY_LEVEL_1,
    AID_ACCURACY_LEVEL_2,
    AID_ACCURACY_LEVEL_3,
    AID_ACCURACY_LEVEL_4,
    AID_ACCURACY_LEVEL_5,

    AID_TIMELY_LEVEL_1,
    AID_TIMELY_LEVEL_2,
    AID_TIMELY_LEVEL_3,
    AID_TIMELY_LEVEL_4,
    AID_TIMELY_LEVEL_5,

    AID_SPEED_LEVEL_1,
    AID_SPEED_LEVEL_2,
    AID_SPEED_LEVEL_3,
    AID_SPEED_LEVEL_4,
    AID_SPEED_LEVEL_5,

    AID_CONSISTENT_LEVEL_1,
    AID_CONSISTENT_LEVEL_2,
    AID_CONSISTENT_LEVEL_3,
    AID_CONSISTENT_LEVEL_4,
    AID_CONSISTENT_LEVEL_5,

    AID_HAMMER_TIME,
    AID_BOTTLENECK,
    AID_SUPER_SHARPE,
    AID_JUST_IN_TIME,

    AID_TOMMY_THE_GUN,
    AID_DUKE_IT_OUT,
    AID_BIGGEST_BOMB,
    AID_STEVIES_WONDER,
    AID_HARTLEY_THERE,
    AID_MAKE_GW_PROUD,
    AID_MEDIEVAL_TIMES,
    AID_GUNSLINGER,
    AID_SUPER_SORTER,
    AID_BONNY_AND_CLYDE,
    AID_49ER_WAY_OF_LIFE,
    AID_TRULY_ACCOMPLISHED,
    AID_OTHER_BROTHER_DARRYL,

    NUM_ACHIEVEMENT_IDS
}

/// <summary>
/// This is a separate enum whose 28 members, 0 to 27, overlap eAchievement numerically, so an int
/// taken from one cannot be read as the other. NUM_ACHIEVEMENTS is 28.
/// </summary>
public enum eAchievements
{
    AI_SUPER_SCANNER_STREAK,
    AI_SUPER_SCANNER,
    AI_SUPER_DUPER_SCANNER,
    AI_100_BAGGER,
    AI_1000_BAGGER,
    AI_RUSH_JOB,
    AI_ULTIMATE_IMPOUND,
    AI_LEGAL_LIMIT,
    AI_TREASURE_HUNTER,
    AI_SUPER_XRAY_PRO,
    AI_TIME_WARP_PRO,
    AI_TURBO_SCANNER_PRO,
    AI_LUGGAGE_LIGHTENER_PRO,
    AI_IRRADIATOR_PRO,
    AI_SMART_SCANNER_PRO,
    AI_WARNING_LIGHT_PRO,
    AI_ULTRA_XRAY_PRO,
    AI_ULTIMATE_XRAY_PRO,
    AI_FAST_TRACKER,
    AI_HOLD_KING,
    AI_RECHARGINATOR,
    AI_GOOD_GUESSER,
    AI_SALESMAN,
    AI_LUCKY,
    AI_UNLUCKY,
    AI_BIG_SPENDER,
    AI_DEMIGOD_OF_XRAY,
    AI_GOD_OF_XRAY,

    NUM_ACHIEVEMENTS
}

/// <summary>
/// Eight materials, BM_METAL at 0, with no count member.
/// </summary>
public enum eBaggageMaterial
{
    BM_METAL,
    BM_ORGANIC,
    BM_PLASTIC,
    BM_LIQUID,
    BM_VOLATILE,
    BM_NOISE,
    BM_SPECIAL,
    BM_OUTLINE,
};

public enum eGuardMode
{
    GM_WATCHQUEUE,
    GM_WATCHSCANNER,
    GM_WATCHEND,
}

/// <summary>
/// The values are distinct powers of two, so they combine with bitwise OR and are tested with AND.
/// For example, BIF_LEGAL | BIF_RARE is 5, and 5 &amp; BIF_MARKED is 0. No member is zero, so a
/// value of 0, which is also the default, names no flag. Without a Flags attribute, ToString on a
/// combined value such as 5 prints the number rather than the names.
/// </summary>
public enum eBaggageItemFlags
{
    BIF_LEGAL = 1,
    BIF_MARKED = 2,
    BIF_RARE = 4,
};

/// <summary>
/// One popup, so NUM_POPUPS is 1.
/// </summary>
public enum ePopup
{
    PP_GAME_OVER,

    NUM_POPUPS
};

/// <summary>
/// PPS_GROWING is 0, so a default-initialised popup state starts as growing.
/// </summary>
public enum ePopupState
{
    PPS_GROWING,
    PPS_OPEN,
    PPS_SHRINKING,
    PPS_CLOSED
};

/// <summary>
/// NOP is 0, so an unset or default button id reads as NOP. Every id is numbered implicitly, so
/// adding one anywhere but the end renumbers all the ids after it.
/// </summary>
public enum eGlobalButtonIds
{
    NOP,

    XRAY_SHOP_CLOSE,
    XRAY_SHOP_TAB_UPGRADES,
    XRAY_SHOP_TAB_MACHINES,
    XRAY_SHOP_TAB_AIRPORTS,
    XRAY_SHOP_GET_MORE_BUCKS,
    XRAY_SHOP_BUY_SUPER_XRAY,
    XRAY_SHOP_BUY_CONVEY_SPEED,
    XRAY_SHOP_BUY_TIME_WARP,
    XRAY_SHOP_BUY_BOOSTER,
    XRAY_SHOP_BUY_BOOSTER2,
    XRAY_SHOP_BUY_LUGGAGE_LIGHTENER,
    XRAY_SHOP_BUY_WARNING_LIGHT,
    XRAY_SHOP_BUY_IRRADIATOR,
    XRAY_SHOP_BUY_SMART_X_RAY,
    XRAY_SHOP_BUY_ULTRA_X_RAY,
    XRAY_SHOP_BUY_ULTIMATE_X_RAY,
    XRAY_SHOP_BUY_RARE_ITEM_MAGNET,
    XRAY_SHOP_BUY_STYLEPACK_1,
    XRAY_SHOP_BUY_STYLEPACK_2,
    XRAY_SHOP_BUY_STYLEPACK_3,
    XRAY_SHOP_BUY_STYLEPACK_4,
    XRAY_SHOP_BUY_STYLEPACK_5,
    XRAY_SHOP_BUY_AIRPORT_1,
    XRAY_SHOP_BUY_AIRPORT_2,
    XRAY_SHOP_BUY_AIRPORT_3,
    XRAY_SHOP_BUY_AIRPORT_4,
    XRAY_SHOP_BUY_AIRPORT_5,
    XRAY_SHOP_BUY_BUCKS_CLOSE,
    XRAY_SHOP_BUY_BUCKS_150000,
    XRAY_SHOP_BUY_BUCKS_500000,
    XRAY_SHOP_BUY_BUCKS_1500000,
    MAINMENU_BOREDO,
    MAINMENU_OPTIONS,
    MAINMENU_PLAY,
    MAINMENU_LOG_BOOK,
    MAINMENU_XRAY_SHOP,
    MAINMENU_LEADERBOARDS,
    MAINMENU_REVIEW,
    STARTDAY_PLAY,
    STARTDAY_XRAY_SHOP,
    INGAME_LOG_BOOK,
    INGAME_PAUSE,
    PAUSE_BOREDO,
    PAUSE_RESUME,
    PAUSE_MAINMENU,
    SHARE_DAILY_REPORT,
    SHARE_BAG_OF_THE_DAY,
    RESULTS_PLAY,
    RESULTS_MAINMENU,
    RESULTS_XRAY_SHOP,
    RESULTS_LEADERBOARDS,
    RESULTS_SHARE,
    RESULTS_MISSION_SELECT,
    RESULTS_REPLAY,
    MISSION_SELECT_CLOSE,
    MISSION_SELECT_TRAINEE_DAY_1,
    MISSION_SELECT_TRAINEE_DAY_2,
    MISSION_SELECT_OPERATOR_DAY_1,
    MISSION_SELECT_OPERATOR_DAY_2,
    MISSION_SELECT_OPERATOR_DAY_3,
    MISSION_SELECT_OPERATOR_DAY_4,
    MISSION_SELECT_OPERATOR_DAY_5,
    MISSION_SELECT_PRO_DAY_1,
    MISSION_SELECT_PRO_DAY_2,
    MISSION_SELECT_PRO_DAY_3,
    MISSION_SELECT_PRO_DAY_4,
    MISSION_SELECT_PRO_DAY_5,
    MISSION_SELECT_EXPERT_DAY_1,
    MISSION_SELECT_EXPERT_DAY_2,
    MISSION_SELECT_EXPERT_DAY_3,
    MISSION_SELECT_EXPERT_DAY_4,
    MISSION_SELECT_EXPERT_DAY_5,
    MISSION_SELECT_OPERATOR_CHALLENGE_1,
    MISSION_SELECT_OPERATOR_CHALLENGE_2,
    MISSION_SELECT_OPERATOR_CHALLENGE_3,
    MISSION_SELECT_OPERATOR_CHALLENGE_4,
    MISSION_SELECT_OPERATOR_CHALLENGE_5,
    MISSION_SELECT_PRO_CHALLENGE_1,
    MISSION_SELECT_PRO_CHALLENGE_2,
    MISSION_SELECT_PRO_CHALLENGE_3,
    MISSION_SELECT_PRO_CHALLENGE_4,
    MISSION_SELECT_PRO_CHALLENGE_5,
    MISSION_SELECT_EXPERT_CHALLENGE_1,
    MISSION_SELECT_EXPERT_CHALLENGE_2,
    MISSION_SELECT_EXPERT_CHALLENGE_3,
    MISSION_SELECT_EXPERT_CHALLENGE_4,
    MISSION_SELECT_EXPERT_CHALLENGE_5,
    MISSION_SELECT_ASPEN_CHALLENGE_1,
    MISSION_SELECT_ASPEN_CHALLENGE_2,
    MISSION_SELECT_ASPEN_CHALLENGE_3,
    MISSION_SELECT_ASPEN_CHALLENGE_4,
    MISSION_SELECT_ASPEN_CHALLENGE_5,
    MISSION_SELECT_ASPEN_CHALLENGE_6,
    MISSION_SELECT_ASPEN_CHALLENGE_7,
    MISSION_SELECT_ASPEN_CHALLENGE_8,
    MISSION_SELECT_ASPEN_CHALLENGE_9,
    MISSION_SELECT_ASPEN_CHALLENGE_10,
    MISSION_SELECT_LONDON_CHALLENGE_1,
    MISSION_SELECT_LONDON_CHALLENGE_2,
    MISSION_SELECT_LONDON_CHALLENGE_3,
    MISSION_SELECT_LONDON_CHALLENGE_4,
    MISSION_SELECT_LONDON_CHALLENGE_5,
    MISSION_SELECT_LONDON_CHALLENGE_6,
    MISSION_SELECT_LONDON_CHALLENGE_7,
    MISSION_SELECT_LONDON_CHALLENGE_8,
    MISSION_SELECT_LONDON_CHALLENGE_9,
    MISSION_SELECT_LONDON_CHALLENGE_10,
    MISSION_SELECT_ELITE_PLAY,
    PAUSE_RESTART,
    XRAY_SHOP_BUY_HOLDING_PEN,
    XRAY_SHOP_BUY_BUCKS_TAPJOY,
    MISSION_SELECT_XRAY_SHOP_ASPEN,
    MISSION_SELECT_XRAY_SHOP_LONDON,
    STARTDAY_MISSION_SELECT,
    
    IAP_099,
    IAP_299,
    IAP_499,
    IAP_999,
    IAP_1999,
    IAP_4999,
    IAP_9999,

    XRAY_SHOP_BUY_BUCKS_50000,
    XRAY_SHOP_BUY_BUCKS_200000,
    XRAY_SHOP_BUY_BUCKS_400000,
    XRAY_SHOP_BUY_BUCKS_900000,
    XRAY_SHOP_BUY_BUCKS_2000000,
    XRAY_SHOP_BUY_BUCKS_5000000,
    XRAY_SHOP_BUY_BUCKS_10000000,
    IAP_NOADS,
    XRAY_SHOP_BUY_NO_ADS,

    MISSION_SELECT_NORTH_POLE_CHALLENGE_1,
    MISSION_SELECT_NORTH_POLE_CHALLENGE_2,
    MISSION_SELECT_NORTH_POLE_CHALLENGE_3,
    MISSION_SELECT_NORTH_POLE_CHALLENGE_4,
    MISSION_SELECT_NORTH_POLE_CHALLENGE_5,
    MISSION_SELECT_NORTH_POLE_CHALLENGE_6,
    MISSION_SELECT_NORTH_POLE_CHALLENGE_7,
    MISSION_SELECT_NORTH_POLE_CHALLENGE_8,
    MISSION_SELECT_NORTH_POLE_CHALLENGE_9,
    MISSION_SELECT_NORTH_POLE_CHALLENGE_10,
    XRAY_SHOP_BUY_STYLEPACK_6,

    MISSION_SELECT_MOON_CHALLENGE_1,
    MISSION_SELECT_MOON_CHALLENGE_2,
    MISSION_SELECT_MOON_CHALLENGE_3,
    MISSION_SELECT_MOON_CHALLENGE_4,
    MISSION_SELECT_MOON_CHALLENGE_5,
    MISSION_SELECT_MOON_CHALLENGE_6,
    MISSION_SELECT_MOON_CHALLENGE_7,
    MISSION_SELECT_MOON_CHALLENGE_8,
    MISSION_SELECT_MOON_CHALLENGE_9,
    MISSION_SELECT_MOON_CHALLENGE_10,
    XRAY_SHOP_BUY_AIRPORT_6,
    XRAY_SHOP_BUY_AIRPORT_7,

    MAINMENU_SIMMODE,
    FRONT_LOG_OUT,
    FRONT_LOG_BOOK,
    FRONT_ACHIEVEMENTS,

    MAINMENU_ALTERNATE_ACTIVITY,
    MISSION_SELECT_SWITCH_AIRPORT,

    OPTIONS_CLOSE,
    OPTIONS_MUSIC,
    OPTIONS_SOUND,

    LOGBOOK_CLOSE,
    LOGBOOK_LEGAL,
    LOGBOOK_ILLEGAL,
    LOGBOOK_RARE,
    LOGBOOK_SELL,
};

/// <summary>
/// Seven phases take values 0 to 6; a default value is BGS_START_DELAY.
/// </summary>
public enum eBonusGameState
{
    BGS_START_DELAY,
    BGS_WIPE_IN,
    BGS_RUNNING,
    BGS_GAME_OVER,
    BGS_FINISH_ANIMS,
    BGS_WIPE_OUT,
    BGS_END_DELAY,
};

public enum eBonusGameTSAAnim
{
    BGTA_STAND,
    BGTA_MOVE_ON,
    BGTA_KNOCK,
    BGTA_KNOCK2,
    BGTA_KNOCK3,
};

public enum eEffectStart
{
    ES_STOP,
    ES_START,
    ES_RUN
}

/// <summary>
/// Seven images, so NUM_CII is 7.
/// </summary>
public enum eChallengeIntroImage
{
    CII_ACCURACY,
    CII_ASSESSMENT,
    CII_LOW_PREVALENCE,
    CII_NEW_INTEL_ADD,
    CII_NEW_INTEL_HIGHLIGHT,
    CII_NEW_INTEL_REMOVE,
    CII_SPEED,

    NUM_CII
};

/// <summary>
/// Both fields sit at offset 0 and share the same four bytes. Writing m_float and reading m_int
/// yields the raw IEEE 754 bit pattern with no numeric conversion: 1.0f reads back as 0x3F800000,
/// whereas the cast (uint)1.0f would give 1. Writing m_int sets the float's bits directly.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
public struct FloatBits32
{
    [System.Runtime.InteropServices.FieldOffset(0)]
    public float m_float;

    [System.Runtime.InteropServices.FieldOffset(0)]
    public uint m_int;
};

/// <summary>
/// The same overlay on eight bytes for double and ulong; writing 1.0 reads back as
/// 0x3FF0000000000000.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
public struct FloatBits64
{
    [System.Runtime.InteropServices.FieldOffset(0)]
    public double m_float;

    [System.Runtime.InteropServices.FieldOffset(0)]
    public ulong m_int;
};

/// <summary>
/// The coordinates and m_Rot are 16-bit shorts, limited to -32768 to 32767. Wider ints cast into
/// them without a range check wrap around in the default unchecked context. m_ItemData is an
/// unsigned 32-bit value.
/// </summary>
public struct AnalyticsItemData
{
	public uint			m_ItemData;
	public short		m_X;
	public short		m_Y;
	public short		m_Z;
	public short		m_Rot;
};

/// <summary>
/// m_aItems is an array reference, so copying this struct copies the reference and both copies
/// share one array. A default-constructed instance has m_aItems set to null. m_bfActiveUpgrades and
/// m_TimeInScanner are 16-bit unsigned, so they top out at 65535.
/// </summary>
public struct AnalyticsBagData
{
	public short				m_Type;
	public ushort				m_bfActiveUpgrades;
	public ushort				m_TimeInScanner;
	public AnalyticsItemData[]	m_aItems;
};
