/*
 * Builds, moves and retires the travellers in a top-down airport security game. The passenger
 * tiers live in static tables, and Initialize loads their sprite frames. Init then rolls a
 * difficulty, picks a definition, may assign a special behaviour and spawns the bag; OnSpawn
 * places the passenger under the background object. After that, Tick advances a state machine each
 * frame. The queue moves passengers between grid slots with MoveToNextGridSlot and
 * MoveToNextGridSlotDone. From the scanner slot, a passenger walks beside the conveyor, waits for
 * the bag, then boards, walks out or is thrown out, and finally asks GameMaster to remove them.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Difficulty tiers, in the same order as s_aPassengerDefinitions. Init's roll and the challenge
/// data index that table by these values, and PD_NUM sizes it.
/// </summary>
public enum ePassengerDifficulty {
	PD_EASY = 0,
	PD_MEDIUM,
	PD_HARD,
	PD_IMPOSSIBLE,
	PD_NUM
}

/// <summary>
/// PT_BASIC is the only type that can become an air marshal in Init. PT_FLIGHT_CREW triggers the
/// flight crew alert in MoveToNextGridSlotDone.
/// </summary>
public enum ePassengerType
{
	PT_BASIC,
	PT_SPECIAL,
	PT_FLIGHT_CREW,
	PT_NUM
};

/// <summary>
/// One passenger variant from the static tables. A value-type copy of it is stored in each
/// Passenger, but the frame array inside the copy is a shared reference.
/// </summary>
public struct sPassengerDefinition
{
	/// <summary>
	/// Prefix for the sprite path. Initialize appends each entry of m_aFrameNames to "Sprites/"
	/// plus this prefix.
	/// </summary>
	public string 				m_BoxBaseName;
	public string[]				m_aFrameNames;
	public Sprite[] 			m_aFrames;
	public ePassengerDifficulty m_Difficulty;
	public eBaggageType			m_BagType;
	public ePassengerType		m_Type;
	/// <summary>
	/// Only stored here. The basic tiers widen the pair as difficulty rises: 5–10, 6–12, 7–14, then
	/// 10–20.
	/// </summary>
	public int					m_ChanceIllegalMin;
	public int					m_ChanceIllegalMax;
	public int 					m_MaxIllegal;
	public int					m_W;
	public float 				m_ChanceHere;
	public eSounds				m_BaseSoundFxId;
	/// <summary>
	/// Set for the simulator variants, which all share the "lab/sim_passenger_1_" prefix but get
	/// their own loaded frame arrays.
	/// </summary>
	public bool 				m_bSim;
	
	/// <summary>
	/// The fields are assigned in parameter order. The weight parameter lands in m_W and the chance
	/// parameter in m_ChanceHere.
	/// </summary>
	public sPassengerDefinition(string boxBaseName, string[] frameNames, ePassengerDifficulty difficulty, eBaggageType bagType, ePassengerType type, int min, int max, int maxIllegal, int weight, float chance, eSounds soundFxId, bool bSim)
	{
		m_BoxBaseName 		= boxBaseName;
		m_aFrameNames		= frameNames;
		// Frames stay null until Passenger.Initialize fills them. A definition copied out of the
		// tables before that keeps the null reference.
		m_aFrames			= null;
		m_Difficulty		= difficulty;
		m_BagType			= bagType;
		m_Type				= type;
		m_ChanceIllegalMin	= min;
		m_ChanceIllegalMax	= max;
		m_MaxIllegal		= maxIllegal;
		m_W					= weight;
		m_ChanceHere		= chance;
		m_BaseSoundFxId		= soundFxId;
		m_bSim				= bSim;
	}
};

/// <summary>
/// Pairs one tier's definition array with its count. s_aPassengerDefinitions builds every entry
/// with the array's own Length.
/// </summary>
public class sPassengerLevelDefinition {
	public int					m_iNumPassengerDefinitions;
	public sPassengerDefinition[] m_aPassengerDefinitions;
	public sPassengerLevelDefinition(int num, sPassengerDefinition[] aPassDef) 
	{
		m_iNumPassengerDefinitions	= num;
		m_aPassengerDefinitions		= aPassDef;
	}
}

/// <summary>
/// Values double as indices into s_aPassengerGridSlot. Row R0 has only a right slot, so the path
/// from outside always enters through PGS_R0_RIGHT.
/// </summary>
public enum ePassengerGridSlots {
	PGS_OUTSIDE = 0,
	PGS_R0_RIGHT,
	PGS_R1_LEFT,
	PGS_R1_CENTER,
	PGS_R1_RIGHT,
	PGS_R2_LEFT,
	PGS_R2_CENTER,
	PGS_R2_RIGHT,
	PGS_R3_LEFT,
	PGS_R3_CENTER,
	PGS_R3_RIGHT,
	PGS_GRID_EXIT,
	PGS_SCANNER,
	PGS_NUM
}

/// <summary>
/// One possible move out of a grid slot: the slot to go to, the animation frame to show, and two
/// easing factors kept with the move.
/// </summary>
public struct sPassengerGridState
{
	public ePassengerGridSlots slotId;
	public ePassengerAnims  animId;
	/// <summary>
	/// Each table row sets these to -1, 0 or 1, matching the walk direction of its animation, for
	/// example -1, 0 with PA_WALKLEFT_BAG.
	/// </summary>
	public float abscissaEasing;
	public float ordinateEasing;


	public sPassengerGridState(ePassengerGridSlots id, ePassengerAnims animationId, float abscissa, float ordinate)
	{
		slotId = id;
		animId = animationId;
		abscissaEasing = abscissa;
		ordinateEasing = ordinate;
	}

}


/// <summary>
/// One passenger sprite in the queue. It owns its bag and its optional glow and icon child objects,
/// and it reports back to GameMaster, the queue, the guards and the conveyor as it changes state.
/// </summary>
public class Passenger : MonoBehaviour {
	/// <summary>
	/// Prefab cloned in Init when the passenger does not already have a bag.
	/// </summary>
	public Baggage m_BagTemplate;
	/// <summary>
	/// Reference speed for the walking bob. Tick divides the current speed by it to scale how fast
	/// the bob phase turns.
	/// </summary>
	public const float PASSENGER_SPEED = 55.0f;

	/// <summary>
	/// Copy of the chosen table entry. Its frame array must already be loaded, because
	/// SetCurrentAnimation indexes it by animation id.
	/// </summary>
	private sPassengerDefinition m_PassengerDefinition;
	/// <summary>
	/// Set only through InitState. Tick switches on it every frame.
	/// </summary>
	private ePassengerState m_ePassengerState;
	private eSpecialPassengerBehaviour m_eSpecialPassengerBehaviour;
	private Baggage m_Bag;
	/// <summary>
	/// Destination for UpdatePosition and for the slot-to-slot tween. In walking states it is
	/// placed on the current y, so movement stays horizontal or vertical.
	/// </summary>
	private Vector3 m_vTargetPos;
	private Vector3 m_vStartPos;
	private Vector3 m_vCurPos;
	/// <summary>
	/// Velocity in pixels per second while walking or thrown. During PS_NEXT_SLOT it holds the
	/// whole displacement from the start slot to the target slot instead.
	/// </summary>
	private Vector3 m_vSpeed;
	private SpriteRenderer m_SpriteRenderer;
	/// <summary>
	/// Rotation in radians, written to the transform's z rotation with its sign flipped at the end
	/// of Tick.
	/// </summary>
	private float m_fAngle;
	/// <summary>
	/// Bob phase in radians, wrapped into the range 0 to 2π by Tick.
	/// </summary>
	private float m_fSinAngle;
	/// <summary>
	/// Ramp value used as a sine argument, from 0 up to 125 degrees in radians. The glow is hidden
	/// when it reaches 0.
	/// </summary>
	private float m_fIrradiatorScale;
	private float m_fIrradiatorAngle;
	private float m_fLuggageLightenerScale;
	private float m_fLuggageLightenerAngle;
	private bool m_bLuggageLightened;
	private ePassengerAnims m_eCurrentAnimId;
	/// <summary>
	/// Index into s_aPassengerGridSlot. It starts at PGS_OUTSIDE and is changed only by
	/// MoveToNextGridSlot.
	/// </summary>
	private int m_iCurrentGridSlot;
	/// <summary>
	/// Frame index into m_ahIcon for fast-track passengers. It advances on each arrival at a
	/// fast-track slot, and the sixth advance counts as a failure.
	/// </summary>
	private int m_iIcon;
	private GameObject m_Icon;
	private GameObject m_IrradiatorGlow;
	private GameObject m_LuggageGlow1;
	private GameObject m_LuggageGlow2;
	/// <summary>
	/// Six frames, matching the six first-class and flight crew icon sets. Hold passengers fill
	/// only the first entry.
	/// </summary>
	private Sprite[] m_ahIcon = new Sprite[6];

	/// <summary>
	/// Shared icon sprites filled by Initialize. Init reads them, so Initialize must run before any
	/// passenger is set up.
	/// </summary>
	private static Sprite[] 						s_aHoldIcons;
	private static Sprite[] 						s_aFirstClassIcons;
	private static Sprite[] 						s_aFlightCrewIcons;

	/// <summary>
	/// Grid layout indexed by ePassengerGridSlots, so the rows must stay in enum order and there
	/// must be PGS_NUM of them. Each row holds a position offset from the view centre, a sorting
	/// order, a flag, and three successor states. The code reads these as x, y, iOrder,
	/// fastTrackSlot and nextSlot. The queue's grid orientation picks the successor. For example,
	/// from PGS_R1_RIGHT orientation 0 leads left to PGS_R1_CENTER, while orientations 1 and 2 lead
	/// down to PGS_R2_RIGHT. PGS_GRID_EXIT leads to PGS_SCANNER, and the scanner row points back to
	/// itself.
	/// </summary>
	public static sPassengerGridSlot[] s_aPassengerGridSlot = new sPassengerGridSlot[(int)ePassengerGridSlots.PGS_NUM] {
		new sPassengerGridSlot(false, 	-112, 	-644, 	150, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_R0_RIGHT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_R0_RIGHT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_R0_RIGHT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1) }),
		new sPassengerGridSlot(false, 	-112, 	-480, 	175, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_R1_RIGHT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_R1_RIGHT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_R1_RIGHT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1) }),
		new sPassengerGridSlot(true, 	-272, 	-416, 	190, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_R2_LEFT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_R2_LEFT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_R1_LEFT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	0) }),
		new sPassengerGridSlot(true, 	-192, 	-416, 	200, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_R1_LEFT, 	ePassengerAnims.PA_WALKLEFT_BAG, 	-1, 0),	new sPassengerGridState(ePassengerGridSlots.PGS_R1_LEFT, 	ePassengerAnims.PA_WALKLEFT_BAG, 	-1, 0),	new sPassengerGridState(ePassengerGridSlots.PGS_R1_CENTER, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	0) }),
		new sPassengerGridSlot(false, 	-112, 	-416, 	195, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_R1_CENTER, 	ePassengerAnims.PA_WALKLEFT_BAG, 	-1, 0),	new sPassengerGridState(ePassengerGridSlots.PGS_R2_RIGHT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_R2_RIGHT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1) }),
		new sPassengerGridSlot(true, 	-272, 	-352, 	220, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_R2_CENTER, 	ePassengerAnims.PA_WALKRIGHT_BAG, 	1, 	0),	new sPassengerGridState(ePassengerGridSlots.PGS_R3_LEFT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_R2_LEFT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	0) }),
		new sPassengerGridSlot(true, 	-192, 	-352, 	225, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_R2_RIGHT, 	ePassengerAnims.PA_WALKRIGHT_BAG, 	1, 	0),	new sPassengerGridState(ePassengerGridSlots.PGS_R1_CENTER, 	ePassengerAnims.PA_WALK_UP, 		0, 	-1),new sPassengerGridState(ePassengerGridSlots.PGS_R2_CENTER, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	0) }),
		new sPassengerGridSlot(true, 	-112, 	-352, 	225, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_R3_RIGHT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_R3_RIGHT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_R3_RIGHT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1) }),
		new sPassengerGridSlot(true, 	-272, 	-288, 	250, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_GRID_EXIT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_GRID_EXIT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_GRID_EXIT, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1) }),
		new sPassengerGridSlot(true, 	-192, 	-288, 	250, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_R3_LEFT, 	ePassengerAnims.PA_WALKLEFT_BAG, 	-1, 0),	new sPassengerGridState(ePassengerGridSlots.PGS_R2_CENTER, 	ePassengerAnims.PA_WALK_UP, 		0, 	-1),new sPassengerGridState(ePassengerGridSlots.PGS_R3_LEFT, 	ePassengerAnims.PA_WALKLEFT_BAG, 	-1, 0) }),
		new sPassengerGridSlot(true, 	-112, 	-288, 	240, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_R3_CENTER, 	ePassengerAnims.PA_WALKLEFT_BAG, 	-1, 0),	new sPassengerGridState(ePassengerGridSlots.PGS_R3_CENTER, 	ePassengerAnims.PA_WALKLEFT_BAG, 	-1, 0),	new sPassengerGridState(ePassengerGridSlots.PGS_R3_CENTER, 	ePassengerAnims.PA_WALKLEFT_BAG, 	-1, 0) }),
		new sPassengerGridSlot(true, 	-272, 	-224, 	275, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_SCANNER,	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_SCANNER, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_SCANNER, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1) }),
		new sPassengerGridSlot(false, 	-272, 	-160, 	500, 	new sPassengerGridState[3] { new sPassengerGridState(ePassengerGridSlots.PGS_SCANNER, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_SCANNER, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1),	new sPassengerGridState(ePassengerGridSlots.PGS_SCANNER, 	ePassengerAnims.PA_WALKDOWN_BAG, 	0, 	1) })
	};



	/// <summary>
	/// Used on the elite level as both the legal and the illegal item limit that Init passes to the
	/// bag.
	/// </summary>
	public static int[] 	s_aElitMaxlItems		= new int[4] { 100,  100,  100,  100 };
	
	/// <summary>
	/// Easy tier. Init's flight crew branch picks entries 8 or 9 by position, and these are the two
	/// PT_FLIGHT_CREW rows, so inserting or reordering rows above them changes which passengers
	/// become flight crew. The last four rows are the simulator variants.
	/// </summary>
	public static sPassengerDefinition[] s_aEasyPassengerDefinitions	= new sPassengerDefinition[17] {
		new sPassengerDefinition("passengers/passenger_1_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_CARRYON, ePassengerType.PT_BASIC, 5, 10, 0, 1, 0.7f, eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_2_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_DUFFLE, ePassengerType.PT_BASIC, 5, 10, 0, 1, 0.5f, eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_3_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_PURSE, ePassengerType.PT_BASIC, 5, 10, 0, 1, 0.4f, eSounds.GMS_PASSENGER_FEMALE_1, false),
		new sPassengerDefinition("passengers/passenger_4_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_BRIEFCASE, ePassengerType.PT_BASIC, 5, 10, 0, 1, 0.5f, eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_3_",new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_UKULELE, ePassengerType.PT_SPECIAL, 0, 0, 0, 1, 0.2f, eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_4_",new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_FISH, ePassengerType.PT_SPECIAL, 0, 0, 0, 1, 0.2f, eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_6_",new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_HAT, ePassengerType.PT_SPECIAL, 0, 0, 0, 1, 0.2f, eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_8_",new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_VIOLIN, ePassengerType.PT_SPECIAL, 0, 0, 0, 1, 0.5f, eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_1_",new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_CARRYON, ePassengerType.PT_FLIGHT_CREW, 5, 10, 0, 1, 0.3f, eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_2_",new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_CARRYON, ePassengerType.PT_FLIGHT_CREW, 5, 10, 0, 1, 0.3f, eSounds.GMS_PASSENGER_FEMALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_10_",new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_SKIIS, ePassengerType.PT_SPECIAL, 0, 0, 0, 1, 0.5f, eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_11_",new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_SKII_BAG, ePassengerType.PT_SPECIAL, 0, 0, 0, 1, 0.5f, eSounds.GMS_PASSENGER_FEMALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_14_",new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_EASY_PRESENT, ePassengerType.PT_SPECIAL, 1, 4, 0, 1, 0.1f, eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("lab/sim_passenger_1_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_SIM_CARRYON,	ePassengerType.PT_BASIC, 5, 10, 0, 1, 0.7f, eSounds.GMS_PASSENGER_MALE_1, true),
		new sPassengerDefinition("lab/sim_passenger_1_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_SIM_DUFFLE, 	ePassengerType.PT_BASIC, 5, 10, 0, 1, 0.5f, eSounds.GMS_PASSENGER_MALE_1, true),
		new sPassengerDefinition("lab/sim_passenger_1_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_SIM_TRAY, 	ePassengerType.PT_BASIC, 5, 10, 0, 1, 0.4f, eSounds.GMS_PASSENGER_FEMALE_1, true),
		new sPassengerDefinition("lab/sim_passenger_1_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_EASY, eBaggageType.BT_SIM_BRIEFCASE,ePassengerType.PT_BASIC, 5, 10, 0, 1, 0.5f, eSounds.GMS_PASSENGER_MALE_1, true)
	};

	/// <summary>
	/// Medium tier. Basic rows here have a higher weight argument than easy rows and smaller chance
	/// values.
	/// </summary>
	public static sPassengerDefinition[] s_aMediumPassengerDefinitions	= new sPassengerDefinition[10] {
		new sPassengerDefinition("passengers/passenger_5_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_MEDIUM, eBaggageType.BT_CARRYON, 	ePassengerType.PT_BASIC, 6	, 12, 0, 2, 0.16f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_6_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_MEDIUM, eBaggageType.BT_DUFFLE, 	ePassengerType.PT_BASIC, 6	, 12, 0, 2, 0.25f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_7_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_MEDIUM, eBaggageType.BT_PURSE, 		ePassengerType.PT_BASIC, 6	, 12, 0, 2, 0.5f, 	eSounds.GMS_PASSENGER_FEMALE_1, false),
		new sPassengerDefinition("passengers/passenger_8_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_MEDIUM, eBaggageType.BT_BRIEFCASE, 	ePassengerType.PT_BASIC, 6	, 12, 0, 2, 0.25f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_7_",			new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_MEDIUM, eBaggageType.BT_FLAMINGO,		ePassengerType.PT_SPECIAL, 0, 0, 0, 1, 0.2f, 	eSounds.GMS_PASSENGER_FEMALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_12_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_MEDIUM, eBaggageType.BT_UMBRELLA,		ePassengerType.PT_SPECIAL, 0, 0, 0, 1, 0.5f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("lab/sim_passenger_1_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_MEDIUM, eBaggageType.BT_SIM_CARRYON,	ePassengerType.PT_BASIC, 6	, 12, 0, 2, 0.16f, 	eSounds.GMS_PASSENGER_MALE_1, true),
		new sPassengerDefinition("lab/sim_passenger_1_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_MEDIUM, eBaggageType.BT_SIM_DUFFLE, 	ePassengerType.PT_BASIC, 6	, 12, 0, 2, 0.25f, 	eSounds.GMS_PASSENGER_MALE_1, true),
		new sPassengerDefinition("lab/sim_passenger_1_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_MEDIUM, eBaggageType.BT_SIM_TRAY, 	ePassengerType.PT_BASIC, 6	, 12, 0, 2, 0.5f, 	eSounds.GMS_PASSENGER_FEMALE_1, true),
		new sPassengerDefinition("lab/sim_passenger_1_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_MEDIUM, eBaggageType.BT_SIM_BRIEFCASE,ePassengerType.PT_BASIC, 6	, 12, 0, 2, 0.25f, 	eSounds.GMS_PASSENGER_MALE_1, true)
	};
	/// <summary>
	/// Hard tier. It adds special variants whose illegal-chance pairs are non-zero, unlike the zero
	/// pairs of most easy and medium specials.
	/// </summary>
	public static sPassengerDefinition[] s_aHardPassengerDefinitions	= new sPassengerDefinition[14] {
		new sPassengerDefinition("passengers/passenger_9_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_CARRYON, 	ePassengerType.PT_BASIC, 7, 14, 0, 3, 0.064f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_10_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_DUFFLE, 	ePassengerType.PT_BASIC, 7, 14, 0, 3, 0.125f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_11_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_PURSE, 	ePassengerType.PT_BASIC, 7, 14, 0, 3, 0.5f, 	eSounds.GMS_PASSENGER_FEMALE_1, false),
		new sPassengerDefinition("passengers/passenger_12_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_BRIEFCASE, 	ePassengerType.PT_BASIC, 7, 14, 0, 3, 0.125f, 	eSounds.GMS_PASSENGER_FEMALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_5_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_LAPTOP,		ePassengerType.PT_SPECIAL, 0, 0, 0, 1, 0.3f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_9_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_GHETTO_BLASTER,ePassengerType.PT_SPECIAL, 0, 0, 0, 1, 0.2f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_13_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_BOBBY_HAT,	ePassengerType.PT_SPECIAL, 0, 0, 0, 1, 0.2f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_15_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_HARD_PRESENT, 	ePassengerType.PT_SPECIAL, 3, 6, 0, 1, 0.1f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_17_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_ALIEN_PURSE, 	ePassengerType.PT_SPECIAL, 5, 10, 0, 3, 0.2f, 	eSounds.GMS_PASSENGER_FEMALE_1, false),
		new sPassengerDefinition("passengers/passenger_special_16_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_ROBOT_HEAD, 	ePassengerType.PT_SPECIAL, 5, 10, 0, 3, 0.2f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("lab/sim_passenger_1_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_SIM_CARRYON,	ePassengerType.PT_BASIC, 7, 14, 0, 3, 0.064f, 	eSounds.GMS_PASSENGER_MALE_1, true),
		new sPassengerDefinition("lab/sim_passenger_1_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_SIM_DUFFLE, 	ePassengerType.PT_BASIC, 7, 14, 0, 3, 0.125f, 	eSounds.GMS_PASSENGER_MALE_1, true),
		new sPassengerDefinition("lab/sim_passenger_1_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_SIM_TRAY, 	ePassengerType.PT_BASIC, 7, 14, 0, 3, 0.5f, 	eSounds.GMS_PASSENGER_FEMALE_1, true),
		new sPassengerDefinition("lab/sim_passenger_1_",	new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_HARD, eBaggageType.BT_SIM_BRIEFCASE,ePassengerType.PT_BASIC, 7, 14, 0, 3, 0.125f, 	eSounds.GMS_PASSENGER_FEMALE_1, true)
	};
	
	/// <summary>
	/// Impossible tier. It has basic variants only, and MoveToNextGridSlotDone raises the
	/// X-ray-proof alert for them.
	/// </summary>
	public static sPassengerDefinition[] s_aImpossiblePassengerDefinitions	= new sPassengerDefinition[4] {
		new sPassengerDefinition("passengers/passenger_13_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_IMPOSSIBLE,eBaggageType.BT_CARRYON,			ePassengerType.PT_BASIC, 10, 20, 0, 3, 0.064f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_14_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_IMPOSSIBLE,eBaggageType.BT_DUFFLE, 			ePassengerType.PT_BASIC, 10, 20, 0, 3, 0.125f, 	eSounds.GMS_PASSENGER_MALE_1, false),
		new sPassengerDefinition("passengers/passenger_15_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_IMPOSSIBLE,eBaggageType.BT_PURSE, 			ePassengerType.PT_BASIC, 10, 20, 0, 3, 0.125f, 	eSounds.GMS_PASSENGER_FEMALE_1, false),
		new sPassengerDefinition("passengers/passenger_16_",		new string[10] { "1", "3", "5", "2", "3", "2", "4", "7", "6", "mad" }, ePassengerDifficulty.PD_IMPOSSIBLE,eBaggageType.BT_BRIEFCASE, 		ePassengerType.PT_BASIC, 10, 20, 0, 3, 0.5f, 	eSounds.GMS_PASSENGER_MALE_1, false),
	};

	/// <summary>
	/// Static field initializers run in text order, so the four tier arrays above already exist
	/// when their Length is read here. The array order must match ePassengerDifficulty.
	/// </summary>
	public static sPassengerLevelDefinition[] s_aPassengerDefinitions = new sPassengerLevelDefinition[(int)ePassengerDifficulty.PD_NUM] {
		new sPassengerLevelDefinition(s_aEasyPassengerDefinitions.Length, s_aEasyPassengerDefinitions), new sPassengerLevelDefinition(s_aMediumPassengerDefinitions.Length, s_aMediumPassengerDefinitions), new sPassengerLevelDefinition(s_aHardPassengerDefinitions.Length, s_aHardPassengerDefinitions), new sPassengerLevelDefinition(s_aImpossiblePassengerDefinitions.Length, s_aImpossiblePassengerDefinitions)
	};

	/// <summary>
	/// Parent object for every passenger, found by name in Initialize and assigned in OnSpawn.
	/// </summary>
	public static GameObject	 s_Background;

    public eSpecialPassengerBehaviour GetSpecialPassengerBehaviour()
    {
        return m_eSpecialPassengerBehaviour;
    }

	/// <summary>
	/// Returns the transform's position, which includes the vertical bob added in Tick, not the
	/// un-bobbed m_vCurPos.
	/// </summary>
	public Vector3 GetPos() {return gameObject.transform.localPosition;}
	
	/// <summary>
	/// Before destroying the passenger, offers its bag as the new bag of the day. The comparison
	/// only runs when a bag of the day already exists.
	/// </summary>
	public void EndLife()
	{
		// The candidate wins in three ways: it has more rare items; or it ties on rare items and
		// has more illegal items; or it ties on both and has more items overall. Any full tie
		// keeps the current holder.
		if (GameMaster.s_Instance.GetBagOfTheDay() != null)
		{
			// The old holder is unflagged before the new one is stored.
			if (m_Bag.GetNumRareItems() > GameMaster.s_Instance.GetBagOfTheDay().GetNumRareItems())
			{
				GameMaster.s_Instance.GetBagOfTheDay().SetIsBagOfTheDay(false);
				GameMaster.s_Instance.SetBagOfTheDay(m_Bag);
			}
			else
			if (m_Bag.GetNumRareItems() == GameMaster.s_Instance.GetBagOfTheDay().GetNumRareItems() && m_Bag.GetNumIllegalItems(true) > GameMaster.s_Instance.GetBagOfTheDay().GetNumIllegalItems(true))
			{
				GameMaster.s_Instance.GetBagOfTheDay().SetIsBagOfTheDay(false);
				GameMaster.s_Instance.SetBagOfTheDay(m_Bag);
			}
			else
			if (m_Bag.GetNumRareItems() == GameMaster.s_Instance.GetBagOfTheDay().GetNumRareItems() && m_Bag.GetNumIllegalItems(true) == GameMaster.s_Instance.GetBagOfTheDay().GetNumIllegalItems(true) && m_Bag.GetNumItems() > GameMaster.s_Instance.GetBagOfTheDay().GetNumItems())
			{
				GameMaster.s_Instance.GetBagOfTheDay().SetIsBagOfTheDay(false);
				GameMaster.s_Instance.SetBagOfTheDay(m_Bag);
			}
		}
		// The bag's own flag decides whether the reference is kept. Only a non-holder bag has its
		// reference cleared.
		if (!m_Bag.GetIsBagOfTheDay())
		{
			m_Bag = null;
		}
		
		Destroy(gameObject);
		Destroy(this);
	}
	
	public int GetGridSlot() { return m_iCurrentGridSlot; }

	public sPassengerDefinition GetPassengerDefinition() { return m_PassengerDefinition; }

	/// <summary>
	/// In simulator mode, both throw-outs become a normal walk off the right edge, so no guard
	/// throw or sound is played.
	/// </summary>
	public void ThrowOutLeft()
	{
		InitState(GameMaster.s_Instance.GetSimulatorMode() ? ePassengerState.PS_WALK_OUT_RIGHT : ePassengerState.PS_THROWOUTLEFT);
	}

	public void ThrowOutRight()
	{
		InitState(GameMaster.s_Instance.GetSimulatorMode() ? ePassengerState.PS_WALK_OUT_RIGHT : ePassengerState.PS_THROWOUTRIGHT);
	}

	/// <summary>
	/// Frames are indexed by the animation enum value. The order of m_aFrameNames, and so of the
	/// loaded sprites, must match ePassengerAnims.
	/// </summary>
	public void SetCurrentAnimation(ePassengerAnims ePassengerAnim)
	{
		m_SpriteRenderer.sprite = m_PassengerDefinition.m_aFrames[(int)ePassengerAnim];
		m_eCurrentAnimId		= ePassengerAnim;
	}
	
	public ePassengerAnims GetCurrentAnimID() { return m_eCurrentAnimId;}
	
	/// <summary>
	/// Uses m_vCurPos and m_SpriteRenderer, both set in Init, so Init must run first.
	/// </summary>
	public void OnSpawn ()
	{
		m_fAngle = 0;
		m_fSinAngle = 0;
		
		InitState(ePassengerState.PS_WAIT_QUEUE);
		
		SetCurrentAnimation(ePassengerAnims.PA_STANDDOWN);
		
		// Assigning transform.parent keeps the world position. The local position written just
		// before is therefore reinterpreted in Background's space, and the scale is forced back to
		// 1 afterwards.
		gameObject.transform.localPosition = m_vCurPos;
		gameObject.transform.parent = s_Background.transform;
		Vector3 o = gameObject.transform.localScale;
		o.x = 1;
		o.y = 1;
		o.z = 1;
		gameObject.transform.localScale = o;
	}
	
	/// <summary>
	/// Sets up a passenger in a fixed order. It places the passenger at the outside slot and rolls
	/// a difficulty. It then chooses a definition, either from the challenge passenger or from the
	/// airport's list for that tier. Next it may give a special behaviour with its icon, creates
	/// the bag with the chosen limits, and enters PS_WAIT_QUEUE.
	/// </summary>
	public void Init (PassengerQueue Owner, bool bAllowSpecials)
	{
        m_vTargetPos					= new Vector3(0,0);
        m_vStartPos						= new Vector3(0,0);
        m_SpriteRenderer				= gameObject.GetComponent<SpriteRenderer>();

		// Shifting right by one halves the view size and rounds down for odd values.
		Vector3 vCenterPos				= new Vector3((float)(GameMaster.s_Instance.GetViewWidth()>>1),(float)(GameMaster.s_Instance.GetViewHeight()>>1));
		m_iCurrentGridSlot 				= (int)ePassengerGridSlots.PGS_OUTSIDE;
		m_vCurPos 						= vCenterPos + new Vector3((float)(s_aPassengerGridSlot[m_iCurrentGridSlot].x),(float)(s_aPassengerGridSlot[m_iCurrentGridSlot].y));
		m_fIrradiatorAngle				= 0;
		m_fIrradiatorScale				= 0;
		m_fLuggageLightenerAngle		= 0;
		m_fLuggageLightenerScale		= 0;
		m_bLuggageLightened				= false;
		
		int iDifficulty = 0;
		int i			= 0;
		// The integer Range excludes its maximum, so rnd is between 0 and 100 inclusive.
		int rnd 		= UnityEngine.Random.Range(0,101);

		sAirport curA	= GameMaster.s_Instance.GetCurrentAirport();	
        sChallengeMission cM    = null;
        sChallengeMissionPassenger cMP      = null;
		int[] maxL		= null;
		int[] maxI		= null;

        // Each tier table holds rising cumulative thresholds. The loop moves up a tier while rnd
        // is above the current threshold and stops at index 3, so a roll of 100 still ends on the
        // impossible tier.
        if (GameMaster.s_Instance.GetIsChallenge())
        {
			cM      =  GameMaster.s_Instance.GetChallengeMission();

			while (rnd > cM.m_aPassengerDifficulty[iDifficulty] && iDifficulty<3)
            {
                iDifficulty++;
            }
            maxL = cM.m_aMaxLegalItems;
            maxI = cM.m_aMaxIllegalItems;

            // Fetched even if it turns out null. A null challenge passenger makes the code below
            // fall back to the airport list.
            cMP = GameMaster.s_Instance.GetNextChallengePassenger();
        }
        else if (GameMaster.s_Instance.GetCurrentLevel() == 4 && !GameMaster.s_Instance.GetSimulatorMode())
        {
			// Elite level.
			maxL = s_aElitMaxlItems;
			// Elite thresholds depend on the day. On day 3 they are 24, 51, 87 and 100, so a roll
			// of 60 passes 24 and 51 and lands on hard. From day 21 on they settle at 10, 20, 60
			// and 100.
			maxI = s_aElitMaxlItems;

			int iDay = GameMaster.s_Instance.GetCurrentDay();

			int[] aProbPl = new int[4];
			// Each of the first three thresholds adds its own share to the previous one. The last
			// is fixed at 100, so the loop always stops by index 3.
			aProbPl[0] = iDay > 10 ? 10 : (30 - 2*iDay);
			aProbPl[1] = (iDay > 20 ? 10 : (30 - iDay)) + aProbPl[0];
			aProbPl[2] = (iDay > 5  ? 40 : (30 + 2*iDay)) + aProbPl[1];
			aProbPl[3] = 100;
			
			while (rnd > aProbPl[iDifficulty] && iDifficulty<3)
            {
                iDifficulty++;
            }
        }
        else
        {
			sGameDay currentDay = GameMaster.s_Instance.GetCurrentGameDay();
				
			while (rnd > currentDay.m_aPassengerDifficulty[iDifficulty] && iDifficulty<3)
            {
                iDifficulty++;
            }
            maxL = currentDay.m_aMaxLegalItems;
            maxI = currentDay.m_aMaxIllegalItems;
		}
			
        // Stays null in no path below. Every branch assigns a tier list before indexing it.
        sPassengerLevelDefinition passDef = null;

        if (cMP != null)
        {
            if (cMP.m_Difficulty == eCMPassengerDiff.CMP_DIFF_RANDOM)
            {
                // When the challenge leaves the difficulty random, the rolled difficulty and the
                // airport's passenger list pick the definition.
                passDef = s_aPassengerDefinitions[iDifficulty];
                // The airport's per-tier list holds indices into the tier's definition array.
                // m_anPassengers gives how many of those indices are valid.
                i = curA.m_aaPassengers[iDifficulty][UnityEngine.Random.Range(0, curA.m_anPassengers[iDifficulty])];

                m_PassengerDefinition = passDef.m_aPassengerDefinitions[i];
            }
            else
            {
                // The challenge's enum value minus one picks the tier, so value 1 maps to the easy
                // list. m_Type then indexes that tier's array directly.
                passDef = s_aPassengerDefinitions[((int)cMP.m_Difficulty)-1];

                m_PassengerDefinition = passDef.m_aPassengerDefinitions[cMP.m_Type];
            }
        }
        else
        {
			passDef = s_aPassengerDefinitions[iDifficulty];
			i = curA.m_aaPassengers[iDifficulty][UnityEngine.Random.Range(0, curA.m_anPassengers[iDifficulty])];
			m_PassengerDefinition = passDef.m_aPassengerDefinitions[i];
        }

        // Resets the icon state before a behaviour is chosen. With no behaviour, no icon object is
        // created below.
        m_ahIcon[0] = null;
		m_iIcon = 0;
		m_Icon	= null;
		m_eSpecialPassengerBehaviour = eSpecialPassengerBehaviour.SPB_NONE;
		
		if (!GameMaster.s_Instance.GetSimulatorMode())
		{
            // Do we need to force a special behaviour?
            if (cMP == null && GameMaster.s_Instance.GetCurrentLevel()==0 && GameMaster.s_Instance.GetCurrentDay()==1)
            {
                // Force special behaviour.
                if (GameMaster.s_Instance.GetQueue().GetNumSpawnedPassengers() == 16)
                {
                    // Scripted tutorial passengers on level 0, day 1: the queue's spawn count of
                    // 16 forces a hold passenger, and a count of 20 forces a first-class
                    // passenger.
                    m_eSpecialPassengerBehaviour = eSpecialPassengerBehaviour.SPB_HOLD;
                    m_ahIcon[0] = s_aHoldIcons[0];
                }
                if (GameMaster.s_Instance.GetQueue().GetNumSpawnedPassengers() == 20)
                {
                    // Force special behaviour.
                    m_eSpecialPassengerBehaviour = eSpecialPassengerBehaviour.SPB_FIRST_CLASS;

                    // Copies all six first-class frames so MoveToNextGridSlotDone can step through
                    // them as the passenger waits.
                    for (int j = 0; j < 6; j++)
					    m_ahIcon[j] = s_aFirstClassIcons[j];
                }
            }
            else 
            {
                // Each band of width 1 covers about 7.5 percent of this float roll. Values from 4
                // up to 13.33 give no special behaviour.
                float rSP = UnityEngine.Random.Range(0, 13.33f);

                if (cMP != null && cMP.m_Special != eCMPassengerBehaviour.CMP_SPECIAL_RANDOM)
                {
                    // Subtracting 0.1 places a forced value inside its band: 1 gives 0.9 for first
                    // class, 2 gives 1.9 for hold, 3 gives flight crew, 4 gives marshal, and
                    // larger values give none.
                    rSP = ((int)cMP.m_Special)-0.1f;
                }

                // Outside challenges, first class, hold and flight crew need bAllowSpecials. The
                // marshal band ignores it.
                if (rSP < 1)
                {
                    if (bAllowSpecials || GameMaster.s_Instance.GetIsChallenge())
                    {
                        m_eSpecialPassengerBehaviour = eSpecialPassengerBehaviour.SPB_FIRST_CLASS;

                        for (int j = 0; j < 6; j++)
                            m_ahIcon[j] = s_aFirstClassIcons[j];

						Analytics.getInstance().firstClass();
                    }
                }
                else
                {
                    if (rSP < 2)
                    {
                        // A hold passenger is skipped on the last aircraft.
                        if (!GameMaster.s_Instance.isLastAirCraft())
                        {
                            if (bAllowSpecials || GameMaster.s_Instance.GetIsChallenge())
                            {
                                m_eSpecialPassengerBehaviour = eSpecialPassengerBehaviour.SPB_HOLD;
                                m_ahIcon[0] = s_aHoldIcons[0];

								Analytics.getInstance().nextFlight();
                            }
                        }
                    }
                    else
                    {
                        if (rSP < 3)
                        {
                            if (bAllowSpecials || GameMaster.s_Instance.GetIsChallenge())
                            {
                                passDef = s_aPassengerDefinitions[(int)ePassengerDifficulty.PD_EASY];

                                // Replaces the rolled definition with one of the easy tier's
                                // flight crew rows, indices 8 or 9, since the integer maximum is
                                // excluded.
                                m_PassengerDefinition = passDef.m_aPassengerDefinitions[UnityEngine.Random.Range(8,10)];

                                m_eSpecialPassengerBehaviour = eSpecialPassengerBehaviour.SPB_FIRST_CLASS;

                                for (int j = 0; j < 6; j++)
                                    m_ahIcon[j] = s_aFlightCrewIcons[j];

                                // The first-class value set just above is overwritten, so flight
                                // crew end up as SPB_MUST_FASTTRACK while keeping the flight crew
                                // icons.
                                m_eSpecialPassengerBehaviour = eSpecialPassengerBehaviour.SPB_MUST_FASTTRACK;

								Analytics.getInstance().flightCrew();
                            }
                        }
                        else
                        {
                            if (rSP < 4)
                            {
								// Air Marshall - materialize level 4 or later or special.
                                if (cMP != null || GameMaster.s_Instance.GetCurrentLevel()>=3 || (GameMaster.s_Instance.GetCurrentLevel()>=2 && GameMaster.s_Instance.GetCurrentDay()>=2))
                                {
                                    // Only basic variants can be marshals, and only in challenges,
                                    // from level 3, or on level 2 from day 2.
                                    if (m_PassengerDefinition.m_Type == ePassengerType.PT_BASIC)
                                    {
                                        m_eSpecialPassengerBehaviour = eSpecialPassengerBehaviour.SPB_MARSHAL;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
		
		// The icon is a child sprite drawn 20 orders above the passenger, at offset (-26, -28).
		// StartReward and the failure particles use the same offset.
		if (m_eSpecialPassengerBehaviour!=eSpecialPassengerBehaviour.SPB_NONE)
		{
			m_Icon							= new GameObject("SpecialPassengerIcon");
			m_Icon.AddComponent<SpriteRenderer>();
			SpriteRenderer sr				= m_Icon.GetComponent<SpriteRenderer>();
			sr.flipY 						= true;
			// MoveToNextGridSlot later reapplies the same +20 against each slot's sorting order.
			sr.sortingOrder 				= gameObject.GetComponent<SpriteRenderer>().sortingOrder + 20;
			sr.sprite						= m_ahIcon[0];
			sr.enabled						= true;
			m_Icon.transform.parent 		= gameObject.transform;
			Vector3 tmp						= m_Icon.transform.localPosition;
			tmp.x							= -26;
			tmp.y							= -28;
			m_Icon.transform.localPosition	= tmp;
		}

		// A bag is created only when none exists, so calling Init again keeps the existing bag.
		if (m_Bag==null) {
            m_Bag                   = Object.Instantiate(m_BagTemplate) as Baggage;
			if (m_Bag)
			{
				m_Bag.Init(this);
				// The last argument is the challenge's illegal-item enum value minus one. Outside
				// challenges it is 0 on an accuracy challenge and -1 otherwise.
				m_Bag.OnSpawn(m_eSpecialPassengerBehaviour == eSpecialPassengerBehaviour.SPB_MARSHAL, m_PassengerDefinition, maxL, maxI, !bAllowSpecials, ((cMP != null) ? ((int)cMP.m_eIllegalItems) : (GameMaster.s_Instance.isAccuracyChallenge() ? 1 : 0))-1);
			}
        }

		// Same starting state as OnSpawn. Tick does nothing in it until the queue calls
		// MoveToNextGridSlot.
		InitState(ePassengerState.PS_WAIT_QUEUE);
	}
	
	public Baggage GetBag() { return m_Bag; }

	/// <summary>
	/// Stores the state, then runs that state's entry work: animation, speed, target, guard and
	/// queue calls. States not listed only store the value.
	/// </summary>
	public void InitState(ePassengerState ePassengerState)
	{
		m_ePassengerState								= ePassengerState;
		
		switch (ePassengerState)
		{
		// Leaving the scanner slot tells the queue, which is cleared of its waiting passenger and
		// pops this one, and puts the bag on the belt. The passenger then walks right to 48 px
		// short of the end guard.
		case ePassengerState.PS_WALKRIGHT:
			GameMaster.s_Instance.GetQueue().SetConveyWaitPassenger(null);
			GameMaster.s_Instance.GetQueue().PopPassenger(this);
			GameMaster.s_Instance.PutBagOnConveyBelt(m_Bag);
			m_vSpeed										= new Vector3(275, 0);
			// The target keeps the current y, so UpdatePosition moves the passenger only along x.
			m_vTargetPos.x									= GameMaster.s_Instance.GetGuard(eGuardNames.GUARD_END).GetPos().x - 48;
			m_vTargetPos.y									= m_vCurPos.y;
			SetCurrentAnimation(ePassengerAnims.PA_WALKRIGHT);
			break;
		case ePassengerState.PS_WAITBAGGAGE:
			SetCurrentAnimation(ePassengerAnims.PA_WALKDOWN);
			m_fAngle										= 0;
			m_fSinAngle										= 0;
			break;
		case ePassengerState.PS_WAIT_QUEUE:
			break;
		case ePassengerState.PS_WAIT_CONVEY:
			SetCurrentAnimation(ePassengerAnims.PA_WALKRIGHT_BAG);
			break;
		case ePassengerState.PS_WALKSCANNER:
			SetCurrentAnimation(ePassengerAnims.PA_WALKRIGHT);
			m_fAngle										= 0;
			m_fSinAngle										= 0;
			break;
		case ePassengerState.PS_WAITGUARD:
			SetCurrentAnimation(ePassengerAnims.PA_WALKRIGHT);
			break;
		// The passenger walks right at 220 px/s to the gangway column, 276 px right of the view
		// centre, and the conveyor drops its bag.
		case ePassengerState.PS_WALK_TO_GANGWAY:
			GameMaster.s_Instance.GetConvey().RemoveBag();
			SetCurrentAnimation(ePassengerAnims.PA_WALKRIGHT_BAG);
			m_vSpeed										= new Vector3(220, 0);
			// The same column is used by the right throw-out in Tick, so both paths climb the
			// gangway from one x position.
			m_vTargetPos.x									= (GameMaster.s_Instance.GetViewWidth()>>1)+276;
			m_vTargetPos.y									= m_vCurPos.y;
			break;
		case ePassengerState.PS_WALK_OUT_RIGHT:
			SetCurrentAnimation(ePassengerAnims.PA_WALKRIGHT_BAG);
			GameMaster.s_Instance.GetConvey().RemoveBag();
			m_vSpeed										= new Vector3(220, 0);
			m_vTargetPos.x									= GameMaster.s_Instance.GetViewWidth()+32;
			m_vTargetPos.y									= m_vCurPos.y;
			break;
		// Negative y speed matches the walk-up animation. The target moves 175 px from the
		// previous target's y, which on the normal path is the row the passenger walked along.
		case ePassengerState.PS_WALK_UP_GANGWAY:
			SetCurrentAnimation(ePassengerAnims.PA_WALK_UP);
			m_vSpeed										= new Vector3(0, -165);
			m_vTargetPos.y									-= 175.0f;
			m_vTargetPos.x									= m_vCurPos.x;
			break;
		// Both throw-outs release the queue's current passenger, trigger the matching guard throw,
		// and play one of five consecutive sounds starting at the definition's base id.
		case ePassengerState.PS_THROWOUTRIGHT:
			GameMaster.s_Instance.GetQueue().CurrentPassengerOut();
			SetCurrentAnimation(ePassengerAnims.PA_WALKDOWN);
			GameMaster.s_Instance.GetGuard(eGuardNames.GUARD_END).ThrowRight();
			m_vSpeed										= new Vector3(220, -220);
			// For example, Range(0,5) returning 3 plays the sound three ids after m_BaseSoundFxId.
			GameMaster.s_Instance.PlaySoundFx((eSounds)(UnityEngine.Random.Range(0,5) + m_PassengerDefinition.m_BaseSoundFxId));
			break;
		case ePassengerState.PS_THROWOUTLEFT:
			GameMaster.s_Instance.GetQueue().CurrentPassengerOut();
			SetCurrentAnimation(ePassengerAnims.PA_KNOCKED);
			GameMaster.s_Instance.GetGuard(eGuardNames.GUARD_END).ThrowLeft();
			// The left throw starts fast and with negative y speed. Tick adds gravity each frame
			// to bend the path.
			m_vSpeed										= new Vector3(-550, -330);
			GameMaster.s_Instance.PlaySoundFx((eSounds)(UnityEngine.Random.Range(0,5) + m_PassengerDefinition.m_BaseSoundFxId));
			break;
		// Resets rotation and bob phase so each slot-to-slot move starts upright.
		case ePassengerState.PS_NEXT_SLOT:
			m_fAngle										= 0;
			m_fSinAngle										= 0;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Moves by speed times time step and reports arrival. If the remaining squared distance is no
	/// more than the squared step, it snaps to the target instead of overshooting. At 275 px/s and
	/// 1/60 s the step is about 4.6 px, so a 3 px gap snaps. The speed must already point at the
	/// target, because the direction is never recomputed.
	/// </summary>
	private bool UpdatePosition(float fTimeStep)
	{
		bool bTargetReached					= false;
		Vector3 distToAdd					= new Vector3(m_vSpeed.x * fTimeStep, m_vSpeed.y * fTimeStep);
		Vector3 distDelta					= m_vCurPos - m_vTargetPos;
		float fDist							= distDelta.sqrMagnitude;
		if (fDist<=distToAdd.sqrMagnitude)
		{
			m_vCurPos						= m_vTargetPos;
			bTargetReached					= true;
		} else
		{
			m_vCurPos.x += distToAdd.x;
			m_vCurPos.y += distToAdd.y;
		}

		return bTargetReached;
	}

	/// <summary>
	/// Runs once per frame. It animates the irradiator and luggage glows, advances the current
	/// state, then writes the bobbed position and the rotation to the transform. Removal states
	/// return early, so the transform write is skipped on the frame the passenger is handed to
	/// RemovePassenger.
	/// </summary>
	public void Tick (float fTimeStep)
	{
		Vector3 auxSin;
		float fSinMultiplier			= 0;


		// Bob phase speed in degrees for this frame. It is |speed| / 55 × 600 × dt, so walking at
		// 275 px/s with dt = 1/60 gives 50 degrees.
		float fAngleDeltaInDeg = Mathf.Sqrt(m_vSpeed.sqrMagnitude) * (10.0f * (1.0f / PASSENGER_SPEED)) * 2.0f * 30.0f * fTimeStep;
        // Capped at 100 degrees per frame to keep fast throws or long frames from spinning the
        // bob.
        fAngleDeltaInDeg = fAngleDeltaInDeg > 100.0f ? 100.0f : fAngleDeltaInDeg;


		// Update irradiator to show if any of the luggage is suspected of carrying any
		// illegal items.
        if (GameMaster.s_Instance.isIrradiator() && m_Bag.anyIllegaItems(true) && m_eSpecialPassengerBehaviour != eSpecialPassengerBehaviour.SPB_MARSHAL)
        {
			if (m_IrradiatorGlow==null)
			{
				// The glow is created once and reused. It is parented without keeping the world
				// position and drawn one order below the passenger.
				m_IrradiatorGlow				= Object.Instantiate(GameMaster.s_Instance.m_IrradiatorGlowTemplate) as GameObject;
				m_IrradiatorGlow.transform.SetParent(gameObject.transform, false);
				m_IrradiatorGlow.GetComponent<SpriteRenderer>().sortingOrder = m_SpriteRenderer.sortingOrder-1;
			} else {
				m_IrradiatorGlow.SetActive(true);
			}
            // Ramps at 8 units per second, reaching the 125-degree cap (about 2.18 rad) in roughly
            // 0.27 s.
            m_fIrradiatorScale += fTimeStep * 4.0f * 2.0f;

			// The cap past 90 degrees makes sin overshoot to 1 and settle near 0.82, giving a
			// pop-in effect.
			if (m_fIrradiatorScale > 125.0f * Mathf.Deg2Rad)
			{
				m_fIrradiatorScale = 125.0f * Mathf.Deg2Rad;
			}
        }
        else
        {
            // Shrinks at the same rate. The glow is hidden only once the ramp reaches 0.
            m_fIrradiatorScale -= fTimeStep * 4.0f * 2;
            if (m_fIrradiatorScale < 0.0f)
            {
                m_fIrradiatorScale = 0.0f;
				if (m_IrradiatorGlow!=null)
					m_IrradiatorGlow.SetActive(false);
            }
        }

		if (m_fIrradiatorScale > 0.0f && m_IrradiatorGlow!=null)
        {
			Vector3 vScale = m_IrradiatorGlow.transform.localScale;
            // At the cap the base size is about 1.5 × 0.82 ≈ 1.23, with the angle adding a ±0.2
            // pulse.
            vScale.y = vScale.x = 0.75f * 2f * Mathf.Sin(m_fIrradiatorScale) + 0.1f * 2f * Mathf.Sin(m_fIrradiatorAngle);
            m_IrradiatorGlow.transform.localScale = vScale;
        }

        // The pulse angle restarts from 0 each time the glow fully disappears.
        if (m_fIrradiatorScale == 0.0f)
        {
            m_fIrradiatorAngle = 0.0f;
        }
        else
        {
			m_fIrradiatorAngle				+= fTimeStep * 4.0f * 2;
        }

		// Update the luggage lightener glows
		if (m_bLuggageLightened)
		{
			// Once lightened, the ramp only grows here, up to the same 125-degree cap.
			m_fLuggageLightenerScale += fTimeStep * 4.0f * 2;
			if (m_fLuggageLightenerScale > 125.0f * Mathf.Deg2Rad)
			{
				m_fLuggageLightenerScale = 125.0f * Mathf.Deg2Rad;
			}
		}

		// The rotation angle is reset only while the ramp is exactly 0.
		if (m_fLuggageLightenerScale == 0.0f)
		{
			m_fLuggageLightenerAngle = 0.0f;
		}
		else
		{
			m_fLuggageLightenerAngle += fTimeStep * 2.0f;
		}
		
		// The lightener glows are scaled and spun only while moving between slots, waiting at the
		// belt, or waiting for the bag. In every other state they are deactivated. This branch
		// does not reactivate them.
		if (m_fLuggageLightenerScale != 0.0f && (m_ePassengerState == ePassengerState.PS_NEXT_SLOT || m_ePassengerState == ePassengerState.PS_WAITBAGGAGE || m_ePassengerState == ePassengerState.PS_WAIT_CONVEY))
		{
			if (m_LuggageGlow1!=null)
			{
				Vector3 vScale = m_LuggageGlow1.transform.localScale;
				vScale.y = vScale.x = 0.25f + 0.15f*Mathf.Sin(m_fLuggageLightenerScale);
				m_LuggageGlow1.transform.localScale = vScale;
				vScale.y = vScale.x = 0;
				// The scale vector is reused as Euler angles: x and y are zeroed and z gets the
				// angle in degrees.
				vScale.z = m_fLuggageLightenerAngle*Mathf.Rad2Deg;
				m_LuggageGlow1.transform.localEulerAngles = vScale;
			}
			
			if (m_LuggageGlow2!=null)
			{
				Vector3 vScale = m_LuggageGlow2.transform.localScale;
				vScale.y = vScale.x = 0.25f + 0.15f*Mathf.Sin(m_fLuggageLightenerScale);
				m_LuggageGlow2.transform.localScale = vScale;
				vScale.y = vScale.x = 0;
				// The second glow spins the opposite way. Together with its flipX it mirrors the
				// first.
				vScale.z = -m_fLuggageLightenerAngle*Mathf.Rad2Deg;
				m_LuggageGlow2.transform.localEulerAngles = vScale;
			}
		} else
		{
			// Deactivating keeps both objects for LightenLuggage to switch back on.
			if (m_LuggageGlow1!=null)
				m_LuggageGlow1.SetActive(false);
			
			if (m_LuggageGlow2!=null)
				m_LuggageGlow2.SetActive(false);
		}

		switch (m_ePassengerState)
		{
			// The passenger at the scanner slot waits here until GameMaster allows a walk-through.
			case ePassengerState.PS_WAIT_CONVEY:
				if (GameMaster.s_Instance.CanIWalkThruScanner())
				{
					InitState(ePassengerState.PS_WALKRIGHT);
				}
				break;
			// Arrival at the spot near the end guard switches to waiting for the bag.
			case ePassengerState.PS_WALKRIGHT:
				if (UpdatePosition(fTimeStep))
				{
					InitState(ePassengerState.PS_WAITBAGGAGE);
				}

				// A multiplier of 4 makes the bob swing between 0 and -8 px.
				fSinMultiplier = 4.0f;
				break;
			// A suspected bag that is not yet grabbed sends the end guard to grab the passenger
			// (except in simulator mode) and sets the other guards. The passenger then idles in
			// inspection.
			case ePassengerState.PS_WAITBAGGAGE:
				if (m_Bag.isSuspected() && GetCurrentAnimID()!=ePassengerAnims.PA_GRABBED)
				{
					if (!GameMaster.s_Instance.GetSimulatorMode())
					{
						GameMaster.s_Instance.GetGuard(eGuardNames.GUARD_END).Grab(this);
					}

					GameMaster.s_Instance.GetGuard(eGuardNames.GUARD_CHECK).WaitBag();
					GameMaster.s_Instance.GetGuard(eGuardNames.GUARD_START).Ready();
					InitState(ePassengerState.PS_WAIT_BAGGAGE_INSPECTION);
				} else if (m_Bag.GetPos().x - gameObject.transform.localPosition.x >= -8.0f)
				{
					// Otherwise, once the bag is no more than 8 px behind the passenger, the bag
					// leaves the belt and the passenger leaves the queue. The passenger then heads
					// to the gangway, or off the right edge in simulator mode.
					GameMaster.s_Instance.GetConvey().RemoveBag();
					GameMaster.s_Instance.GetQueue().CurrentPassengerOut();
					InitState(GameMaster.s_Instance.GetSimulatorMode() ? ePassengerState.PS_WALK_OUT_RIGHT :  ePassengerState.PS_WALK_TO_GANGWAY);
				}
				break;
			case ePassengerState.PS_WAIT_BAGGAGE_INSPECTION:
				
				break;
			case ePassengerState.PS_WALK_TO_GANGWAY:
				if (UpdatePosition(fTimeStep))
				{
					InitState(ePassengerState.PS_WALK_UP_GANGWAY);
				}

				fSinMultiplier = 4.0f;
				break;
			// Climbing does not bob up and down. The passenger instead rocks ±4.5 degrees, using
			// the bob phase.
			case ePassengerState.PS_WALK_UP_GANGWAY:
				if (UpdatePosition(fTimeStep))
				{
					// The second argument is 5 when the bag still holds illegal items and 1
					// otherwise.
					GameMaster.s_Instance.RemovePassenger(this, m_Bag.anyIllegaItems(true) ? 5 : 1);
					return;
				} else
				{
					fSinMultiplier	= 0;
					m_fAngle		= 4.5f*Mathf.Deg2Rad*Mathf.Sin(m_fSinAngle);
				}
				break;
			// Walking off the right edge ends with one of three arguments: 2 for an illegal bag
			// that was suspected, 5 for an illegal bag that was not, and 1 for a legal bag.
			case ePassengerState.PS_WALK_OUT_RIGHT:
				if (UpdatePosition(fTimeStep))
				{
					if (m_Bag.anyIllegaItems(true))
					{
						if (m_Bag.isSuspected())
							GameMaster.s_Instance.RemovePassenger(this, 2);
						else
						    GameMaster.s_Instance.RemovePassenger(this, 5);

					}
					else 
					{
						GameMaster.s_Instance.RemovePassenger(this, 1);
					}
					return;
				} else
				{
					fSinMultiplier	= 4.0f;
					m_fAngle		= 0;
				}
				break;
			// The left throw flies until it is 64 px past the left edge, then drops the bag and
			// removes the passenger with argument 2.
			case ePassengerState.PS_THROWOUTLEFT:
				if (m_vCurPos.x < -64.0f)
				{
					GameMaster.s_Instance.GetConvey().RemoveBag();
					GameMaster.s_Instance.RemovePassenger(this, 2);
					return;
				} else
				{
					// Spins at 1.5π rad/s, that is 270 degrees per second, while flying.
					m_fAngle		+= 1.5f*Mathf.PI*fTimeStep;
					Vector3 vDisp	= new Vector3(m_vSpeed.x * fTimeStep, m_vSpeed.y * fTimeStep);
					// Gravity of 675 px/s² is added after the displacement, so this frame moves
					// with the old speed.
					m_vSpeed.y 		+= 675.0f*fTimeStep;
					m_vCurPos		+= vDisp;
				}
				break;
			// The right throw spins twice as fast the other way. Once it is 64 px past the right
			// edge, the passenger reappears at the gangway column and climbs, so this path still
			// boards.
			case ePassengerState.PS_THROWOUTRIGHT:
				m_fAngle		-= 3.0f*Mathf.PI*fTimeStep;
				Vector3 vDispRight	= new Vector3(m_vSpeed.x * fTimeStep, m_vSpeed.y * fTimeStep);
				m_vSpeed.y 		+= 675.0f*fTimeStep;
				m_vCurPos		+= vDispRight;
				if (m_vCurPos.x > GameMaster.s_Instance.GetViewWidth()+64)
				{
					GameMaster.s_Instance.GetConvey().RemoveBag();
					// The y is the view centre. The climb target is still relative to
					// m_vTargetPos, not to this new position.
					m_vCurPos		= new Vector3((GameMaster.s_Instance.GetViewWidth()>>1)+276,(GameMaster.s_Instance.GetViewHeight()>>1));
					m_fAngle		= 0;
					InitState(ePassengerState.PS_WALK_UP_GANGWAY);
				}
				break;
			case ePassengerState.PS_WAIT_QUEUE:
				break;
			// Tweens between slots on the queue's shared timer. The displacement is stored in
			// m_vSpeed, so a timer of 0.5 puts the passenger halfway. The move finishes only on a
			// tick where the timer is exactly 1.
			case ePassengerState.PS_NEXT_SLOT:
				float stateTimer = GameMaster.s_Instance.GetQueue().GetStateTimer();
				if (stateTimer == 1)
				{
					MoveToNextGridSlotDone();
					m_fAngle										= 0;
					m_fSinAngle										= 0;
				} else
				{
					m_vCurPos = m_vStartPos + (m_vSpeed*stateTimer);
					
					// Vertical moves rock like the gangway climb. Horizontal moves bob.
					if (m_vSpeed.x==0)
					{
						fSinMultiplier	= 0;
						m_fAngle		= 4.5f*Mathf.Deg2Rad*Mathf.Sin(m_fSinAngle);
					}
					else 
					{
						fSinMultiplier	= 4.0f;
					}
				}
				break;
			case ePassengerState.PS_WALKSCANNER:
				break;
			case ePassengerState.PS_WAITGUARD:
				break;
			default:
				break;
		}

		// The phase advances in every state and wraps after 2π, so the bob and the rocking stay
		// continuous across state changes.
		m_fSinAngle += Mathf.Deg2Rad * fAngleDeltaInDeg;
        if (m_fSinAngle > 2*Mathf.PI)
        {
            m_fSinAngle -= 2 * Mathf.PI;
        }

		// The offset is sin × m − m, always between −2m and 0. With m = 0 the passenger sits
		// exactly on m_vCurPos.
		auxSin.y 						= Mathf.Sin(m_fSinAngle) * fSinMultiplier - fSinMultiplier;
		
		Vector3 newPos					= new Vector3(m_vCurPos.x, m_vCurPos.y + auxSin.y);
		gameObject.transform.localPosition		= newPos;
		// auxSin is reused to hold the current Euler angles, so only z is replaced.
		auxSin 							= gameObject.transform.localEulerAngles;
		auxSin.z						= -m_fAngle*Mathf.Rad2Deg;
		gameObject.transform.localEulerAngles	= auxSin;
	}
	
	/// <summary>
	/// Marks the bag as lightened and shows two glows drawn one order above the passenger. Tick
	/// then grows and spins the glows only in the slot-move and belt-waiting states.
	/// </summary>
	public void LightenLuggage()
	{
		m_bLuggageLightened				= true;
		m_Bag.LightenLuggage();
		
		// Each glow is created on first use and only reactivated on later calls.
		if (m_LuggageGlow1==null)
		{
			m_LuggageGlow1					= Object.Instantiate(GameMaster.s_Instance.m_LuggageGlowTemplate) as GameObject;
			m_LuggageGlow1.transform.SetParent(gameObject.transform, false);
			m_LuggageGlow1.GetComponent<SpriteRenderer>().sortingOrder = m_SpriteRenderer.sortingOrder+1;
		} else {
			m_LuggageGlow1.SetActive(true);
		}
		
		if (m_LuggageGlow2==null)
		{
			m_LuggageGlow2					= Object.Instantiate(GameMaster.s_Instance.m_LuggageGlowTemplate) as GameObject;
			m_LuggageGlow2.transform.SetParent(gameObject.transform, false);
			m_LuggageGlow2.GetComponent<SpriteRenderer>().sortingOrder = m_SpriteRenderer.sortingOrder+1;
			m_LuggageGlow2.GetComponent<SpriteRenderer>().flipX = true;
		} else {
			m_LuggageGlow2.SetActive(true);
		}
	}
	
	/// <summary>
	/// Clears any special behaviour and its icon, and emits a reward particle at the icon's offset
	/// with the given type and text.
	/// </summary>
	public void StartReward(int type, string pszText)
	{
		m_eSpecialPassengerBehaviour = eSpecialPassengerBehaviour.SPB_NONE;
		// Uses m_vCurPos without the bob, with the same (-26, -28) offset as the icon.
		Particles.s_Instance.EmitPassengerReward(new Vector3(m_vCurPos.x-26, m_vCurPos.y-28), type, pszText);
		Destroy(m_Icon);
		m_Icon 				= null;
		m_ahIcon[0]			= null;
		m_iIcon				= 0;
	}
	
	/// <summary>
	/// Starts one slot-to-slot step. The queue's grid orientation picks the successor. The code
	/// then stores the start and the full displacement for the PS_NEXT_SLOT tween and sets the walk
	/// frame. Sorting orders are taken from the new slot so rows further down draw on top.
	/// </summary>
	public void MoveToNextGridSlot()
	{
		// The passenger's current slot and the orientation together choose one of the three
		// successor states in the table.
		sPassengerGridState dst		= s_aPassengerGridSlot[m_iCurrentGridSlot].nextSlot[GameMaster.s_Instance.GetQueue().GetGridOrientation()];
		m_iCurrentGridSlot			= (int)dst.slotId;

		Vector3 vCenterPos			= new Vector3(GameMaster.s_Instance.GetViewWidth()/2f,GameMaster.s_Instance.GetViewHeight()/2f);
		m_vTargetPos				= vCenterPos + new Vector3((float)(s_aPassengerGridSlot[m_iCurrentGridSlot].x),(float)(s_aPassengerGridSlot[m_iCurrentGridSlot].y));
		// The whole displacement, not a per-second speed. Tick multiplies it by the queue's 0–1
		// timer.
		m_vSpeed					= m_vTargetPos-m_vCurPos;
		m_vStartPos					= m_vCurPos;
		
		SetCurrentAnimation(dst.animId);

		// The irradiator glow goes one order below the passenger and the icon twenty above, the
		// same offsets Init and Tick use.
		m_SpriteRenderer.sortingOrder = s_aPassengerGridSlot[m_iCurrentGridSlot].iOrder;
		
		if (m_IrradiatorGlow!=null)
		{
			m_IrradiatorGlow.GetComponent<SpriteRenderer>().sortingOrder = s_aPassengerGridSlot[m_iCurrentGridSlot].iOrder-1;
		}
	
		if (m_Icon!=null)
		{
			m_Icon.GetComponent<SpriteRenderer>().sortingOrder = s_aPassengerGridSlot[m_iCurrentGridSlot].iOrder + 20;
		}
		
		InitState(ePassengerState.PS_NEXT_SLOT);
	}
	
	/// <summary>
	/// Runs when the tween timer hits 1. On reaching PGS_R1_RIGHT outside simulator mode, it raises
	/// tutorial alerts for the passenger's tier and behaviour. It then snaps to the target and
	/// advances the fast-track countdown. Finally it settles the bonus or failure at the grid exit,
	/// or parks the passenger at the scanner.
	/// </summary>
	public void MoveToNextGridSlotDone()
	{
		// The alerts fire once per passenger, on arrival at the first row's right slot. More than
		// one can be requested for the same passenger, for example a medium-tier air marshal.
		if (m_iCurrentGridSlot==(int)ePassengerGridSlots.PGS_R1_RIGHT && !GameMaster.s_Instance.GetSimulatorMode())
		{	// Alert for the special behaviour.
	        if (m_PassengerDefinition.m_Difficulty == ePassengerDifficulty.PD_IMPOSSIBLE)
			{
				Tutorial.s_Instance.InitTutorial(
					13,
					"ALERT!",
					"<size=40><color=#bc0000ff>NEW PASSENGER</color></size>\n\nAn Impossible passenger\nhas arrived!\nImpossible passengers wear\nblack and have X-Ray Proof\nBags! You need to use\nan upgrade like\n<color=#ff0000ff>SUPER X-RAY</color>\nto see inside these bags.",
					11,
					true,
					true,
					false);
			}
			
			if (m_PassengerDefinition.m_Difficulty == ePassengerDifficulty.PD_MEDIUM)
			{
				Tutorial.s_Instance.InitTutorial(
					14,
					"ALERT!",
					"<size=40><color=#bc0000ff>NEW PASSENGER</color></size>\n\nA Yellow Passenger with\nYellow Bags has arrived!\n \nYellow Bags are more difficult\nthan Blue Bags.\n \nYellow Bags may contain\nup to 2 illegal items!",
					12,
					true,
					true,
					false);
			}
			
			if (m_PassengerDefinition.m_Difficulty == ePassengerDifficulty.PD_HARD)
			{
				Tutorial.s_Instance.InitTutorial(
					15,
					"ALERT!",
					"<size=40><color=#bc0000ff>NEW PASSENGER</color></size>\n\nA Red Passenger with\nred Bags has arrived!\n \nRed Bags are more difficult\nthan Yellow Bags.\n \nRed Bags may contain\nup to 3 illegal items!",
					17,
					true,
					true,
					false);
			}
			

			
			// First-class and hold arrivals also play an appearance sound alongside their
			// tutorial.
			if (m_eSpecialPassengerBehaviour==eSpecialPassengerBehaviour.SPB_FIRST_CLASS)
			{
				GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_FIRST_CLASS_APPEAR);
				// First class - ask player to fast track.
				Tutorial.s_Instance.InitTutorial(
					 8,
					 "LESSON #2",
					 "<size=40><color=#4d4da1ff>FAST TRACK</color></size>\n\nA first class passenger\nhas arrived.\n \nTap the passenger line at the\nright moment to move\nthe barriers and fast track\nthe passenger to the front\nof the line for a bonus.",
					 9,
					 false,
					 true,
					 false);
			}

			if (m_eSpecialPassengerBehaviour==eSpecialPassengerBehaviour.SPB_MARSHAL)
			{
				// Air Marshal - explain not to mark them.
				Tutorial.s_Instance.InitTutorial(
					21,
					"ALERT!",
					"<size=40><color=#bc0000ff>AIR MARSHAL</color></size>\n\nAn Air Marshal has arrived!\n \nAir Marshals are allowed\nto bring weapons onboard.\n \nIf you see an airmarshal badge\nin a bag don't mark it!",
					14,
					true,
					true,
					false);
			}
			
			if (m_eSpecialPassengerBehaviour==eSpecialPassengerBehaviour.SPB_HOLD)
			{
				GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_HOLD_PASSENGER_APPEAR);
				Tutorial.s_Instance.InitTutorial(
					22,
					"TIP",
					"<size=40><color=#4d4da1ff>NEXT FLIGHT</color></size>\n\nIf you see a passenger\nwith a hand symbol\nhe is booked on the next flight.\n \nUse the barriers to keep him\nin the line until the next flight.\n\n<color=#ff0000ff>You will recieve a bonus.</color>",
					16,
					false,
					true,
					false);
			}
			
			// Keyed on the definition type rather than the behaviour, so a flight crew definition
			// raises this alert even if its behaviour is not SPB_MUST_FASTTRACK.
			if (m_PassengerDefinition.m_Type == ePassengerType.PT_FLIGHT_CREW)
			{
				GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_FLIGHT_CREW_APPEAR);
				Tutorial.s_Instance.InitTutorial(
					(int)eTutorialId.TID_FLIGHT_CREW, 
					"ALERT!",
					"<size=40><color=#bc0000ff>FLIGHT CREW</color></size>\n\nA member of the Flight Crew\nhas arrived.\n \nAlways fast-track flight crew.\nIf you do not fast track\nflight crew you will recieve a\n<color=#ff0000ff>Time Penalty!</color>",
					15,
					true,
					true,
					false);
			}
		}
		
		
		// Snaps exactly onto the slot so the tween's float error does not build up.
		m_vCurPos = m_vTargetPos;

		// Fast-track countdown: each arrival at a flagged slot shows the next of six icon frames.
		// The sixth arrival removes the icon and counts as a failure.
		if (m_eSpecialPassengerBehaviour == eSpecialPassengerBehaviour.SPB_FIRST_CLASS || m_eSpecialPassengerBehaviour == eSpecialPassengerBehaviour.SPB_MUST_FASTTRACK)
		{
			if (s_aPassengerGridSlot[m_iCurrentGridSlot].fastTrackSlot)
			{
				// For example, five flagged arrivals show frames 1 to 5, and the sixth resets the
				// counter to 0 and fails.
				m_iIcon++;
				if (m_iIcon == 6)
				{
					m_iIcon									= 0;
					Destroy(m_Icon);
					m_Icon 				= null;
					m_ahIcon[0]			= null;
					Particles.s_Instance.EmitPassengerFail(new Vector3(m_vCurPos.x-26, m_vCurPos.y-28), m_eSpecialPassengerBehaviour);
					// Flight crew failures cost time, and first-class failures cancel the bonus.
					// Both cases clear the behaviour and reduce the rating.
					if (m_eSpecialPassengerBehaviour == eSpecialPassengerBehaviour.SPB_MUST_FASTTRACK)
					{	// Failed to fast track flight crew!. Losing time.
						GameMaster.s_Instance.FailedForcedFastTrack();
						Analytics.getInstance().flightCrewDelayed();
					} else {			
						GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_SPECIAL_PASSENGER_FAIL);
						// Sorry DELAY - ask player to fast track.
						Tutorial.s_Instance.InitTutorial(
							 10,
							 "ALERT!",
							 "<size=40><color=#bc0000ff>TOO SLOW!</color></size>\n\nYou didn't fast-track\nthe first class passenger.\n \n<color=#ff0000ff>No bonus for you!</color>",
							 9,
							 true,
							 true,
							 false);
						GameMaster.s_Instance.FirstClassFailed();
						Analytics.getInstance().firstClassDelayed();
					}
					// Cleared here, before the exit check below, so a failure on the exit slot
					// itself gives no bonus.
					m_eSpecialPassengerBehaviour			= eSpecialPassengerBehaviour.SPB_NONE;
					GameMaster.s_Instance.ReduceRating(new Vector3(m_vCurPos.x, m_vCurPos.y-28));
				} else
				{
					m_Icon.GetComponent<SpriteRenderer>().sprite = m_ahIcon[m_iIcon];
				}
			}
		}

		// At the grid exit, first-class and flight crew passengers still marked get 1000 points. A
		// hold passenger reaching the exit fails instead.
		if (m_iCurrentGridSlot==(int)ePassengerGridSlots.PGS_GRID_EXIT)
		{	// Apply the bonus if any!
			if (m_eSpecialPassengerBehaviour == eSpecialPassengerBehaviour.SPB_FIRST_CLASS || m_eSpecialPassengerBehaviour == eSpecialPassengerBehaviour.SPB_MUST_FASTTRACK)
			{
				if (m_eSpecialPassengerBehaviour == eSpecialPassengerBehaviour.SPB_FIRST_CLASS)
				{
					Tutorial.s_Instance.InitTutorial(
						 9,
						 "LESSON #2",
						 "<size=40><color=#4d4da1ff>GOOD JOB!</color></size>\n\nYou FAST TRACKED\na first class passenger!\n \n<color=#ff0000ff>You earned 1000 bonus points!</color>",
						 2,
						 false,
						 true,
						 false);
					GameMaster.s_Instance.FirstClassFastTracked();
				}
				// StartReward clears the behaviour and icon, so the reward cannot be paid twice.
				StartReward(1, "+1000");
				GameMaster.s_Instance.AddScore(1000, false);
				GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_FASTTRACKED);
			}

			// Hold passengers are meant to stay in the line. Reaching the exit removes the icon,
			// clears the behaviour and reduces the rating.
			if (m_eSpecialPassengerBehaviour == eSpecialPassengerBehaviour.SPB_HOLD)
			{	// Passenger is being boarded without been held until next flight, no bonus for you.
				GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_SPECIAL_PASSENGER_FAIL);
				Particles.s_Instance.EmitPassengerFail(new Vector3(m_vCurPos.x-26, m_vCurPos.y-28), eSpecialPassengerBehaviour.SPB_HOLD);
				m_iIcon								= 0;
				Destroy(m_Icon);
				m_Icon 								= null;
				m_ahIcon[0]							= null;
				m_eSpecialPassengerBehaviour 		= eSpecialPassengerBehaviour.SPB_NONE;
				Analytics.getInstance().nextFlightNotHeld();
				GameMaster.s_Instance.ReduceRating(new Vector3(m_vCurPos.x, m_vCurPos.y-28));
			}
			
			InitState(ePassengerState.PS_WAIT_QUEUE);
		} else if (m_iCurrentGridSlot==(int)ePassengerGridSlots.PGS_SCANNER)
		{
            // The scanner slot registers this passenger as the one waiting for the belt. Tick's
            // PS_WAIT_CONVEY case then polls for the walk-through.
            GameMaster.s_Instance.GetQueue().SetConveyWaitPassenger(this);
            InitState(ePassengerState.PS_WAIT_CONVEY);
		} else {
			InitState(ePassengerState.PS_WAIT_QUEUE);
		}	
	}

	/// <summary>
	/// Must run once before any passenger is set up. It finds the background parent and loads the
	/// sprite frames for every definition and the icon sets used by Init.
	/// </summary>
	public static void Initialize()
	{
		s_Background = GameObject.Find("Background");

		// Writes through the array elements themselves, so the struct entries in the tables are
		// updated in place rather than local copies.
		for (int i = 0; i < s_aPassengerDefinitions.Length; i++)
        {
            for (int j = 0; j < s_aPassengerDefinitions[i].m_aPassengerDefinitions.Length; j++)
            {
                // Ten frames, matching the ten frame names per definition and the frame indices
                // used by SetCurrentAnimation.
                s_aPassengerDefinitions[i].m_aPassengerDefinitions[j].m_aFrames = new Sprite[10];

                for (int k = 0; k < 10; k++)
                {
                    // Builds paths such as "Sprites/passengers/passenger_1_" plus a frame name. A
                    // missing resource leaves that frame null.
                    s_aPassengerDefinitions[i].m_aPassengerDefinitions[j].m_aFrames[k] = Resources.Load("Sprites/" + s_aPassengerDefinitions[i].m_aPassengerDefinitions[j].m_BoxBaseName + s_aPassengerDefinitions[i].m_aPassengerDefinitions[j].m_aFrameNames[k], typeof(Sprite)) as Sprite;
                }
            }
        }

		// Two hold sprites are loaded, though Init copies only the first into the icon array.
		s_aHoldIcons										= new Sprite[2];
		s_aHoldIcons[0]										= Resources.Load("Sprites/passenger_hold_0", typeof(Sprite)) as Sprite;
		s_aHoldIcons[1]										= Resources.Load("Sprites/passenger_hold_1", typeof(Sprite)) as Sprite;

		// Both six-frame sets use a numeric suffix from 0 to 5, matching m_ahIcon's length and the
		// countdown limit of 6.
		s_aFirstClassIcons									= new Sprite[6];
		for (int i = 0; i<6; i++)
			s_aFirstClassIcons[i]							= Resources.Load("Sprites/passenger_first_"+i, typeof(Sprite)) as Sprite;

		s_aFlightCrewIcons									= new Sprite[6];
		for (int i = 0; i<6; i++)
			s_aFlightCrewIcons[i]							= Resources.Load("Sprites/flightcrew_"+i, typeof(Sprite)) as Sprite;

	}
}
