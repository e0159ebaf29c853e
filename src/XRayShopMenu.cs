/*
 * Runs the X-ray shop page: a sideways-scrolling strip of upgrade, machine style pack and airport
 * rows, plus two equip panels for choosing the active style pack and filling four upgrade slots.
 * OnInit builds the sprites, texts and buttons from the static s_aShopSlots table and hides the
 * page. OnPageEnter reorders each section so unowned items come first, re-adds buy buttons for
 * them and redraws through UpdatePositions. OnTouch (drags) and OnTick (fling and settle) share
 * m_ScrollX, m_iCurrentSlot and the tab's slot range, and both redraw through UpdatePositions
 * using small pools of reused objects. OnTouchEnd handles tabs, buying and equipping, and the
 * m_bEquipStylePack and m_bEquipUpgrade flags decide whether a tap on an item button buys or
 * equips.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class XRayShopMenu : MenuPage 
{
	/// <summary>
	/// Shared instance created on the first GetInstance call; it stays null until then.
	/// </summary>
	public static XRayShopMenu s_Instance = null;
	
	/// <summary>
	/// Button IDs reported to OnTouchEnd, and their order matters. Upgrade-slot handling subtracts
	/// IID_EQUIP_UPGRADE_1 to get slot 0-3. The buy values line up with the fourth number of each
	/// s_aShopSlots row: IID_BUY_XRAY_SUPER is 11, the Super X-Ray row's fourth value. OnTouchEnd
	/// finds a row by comparing its m_ButtonId with the reported ID.
	/// </summary>
	public enum eItemID
	{
		IID_CLOSE,
		IID_CLOSE_EQUIP,
		IID_MORE_BUCKS,
		IID_TAB_UPGRADES,
		IID_TAB_MACHINES,
		IID_TAB_AIRPORTS,
		IID_EQUIP_STYLE_PACK,
		IID_EQUIP_UPGRADE_1,
		IID_EQUIP_UPGRADE_2,
		IID_EQUIP_UPGRADE_3,
		IID_EQUIP_UPGRADE_4,
		IID_BUY_XRAY_SUPER,
		IID_BUY_CONVEY_SPEED,
		IID_BUY_TIME_WARP,
		IID_BUY_BOOSTER,
		IID_BUY_BOOSTER2,
		IID_BUY_LUGGAGE_LIGHTENER,
		IID_BUY_WARNING_LIGHT,
		IID_BUY_IRRADIATOR,
		IID_BUY_SMART_X_RAY,
		IID_BUY_ULTRA_X_RAY,
		IID_BUY_ULTIMATE_X_RAY,
		IID_BUY_RARE_ITEM_MAGNET,
		IID_BUY_HOLDING_PEN,
		IID_BUY_STYLEPACK_1,
		IID_BUY_STYLEPACK_2,
		IID_BUY_STYLEPACK_3,
		IID_BUY_STYLEPACK_4,
		IID_BUY_STYLEPACK_5,
		IID_BUY_STYLEPACK_6,
		IID_BUY_AIRPORT_1,
		IID_BUY_AIRPORT_2,
		IID_BUY_AIRPORT_3,
		IID_BUY_AIRPORT_4,
		IID_BUY_AIRPORT_5,
		IID_BUY_AIRPORT_6,
		IID_BUY_AIRPORT_7,
	};

	/// <summary>
	/// Sub-slot scroll offset in pixels on the 352-pixel backdrop grid. Positive values shift the
	/// strip right, toward lower slot numbers. Touch and tick code step m_iCurrentSlot once the
	/// offset passes ±176. A tab switch can set it to many slot widths at once and leave OnTick to
	/// ease it back.
	/// </summary>
	private float m_ScrollX = 0;
	/// <summary>
	/// Scroll velocity in pixels per second. While dragging, OnTick averages it from samples; after
	/// release it is applied and multiplied by 0.8 each tick.
	/// </summary>
	private float m_ScrollSpeed;
	private int m_nSamples = 0;
	private int m_iSampleIndex = 0;
	/// <summary>
	/// Ring buffer of per-tick drag velocities, with m_nSamples valid entries and m_iSampleIndex as
	/// the next write slot. Its length of 8 must match the &amp; 7 wrap in OnTick.
	/// </summary>
	private float[] m_aScrollSpeedAcc = new float[ 8 ];
	private int m_MaxScroll;
	/// <summary>
	/// Despite the name, holds the latest touch x. OnTouch moves it on every move event, so each
	/// drag step is measured from the previous event.
	/// </summary>
	private int m_StartDrag = 0;
	/// <summary>
	/// Touch x as it stood at the previous tick; OnTick subtracts it from m_StartDrag to get the
	/// pixels dragged during that tick.
	/// </summary>
	private int m_LastTickDrag = 0;
	/// <summary>
	/// Largest touch y at which a drag may begin; touches from 208 up to this value count. OnInit
	/// sets it to view height minus 270, for example 866 on a 1136-high view.
	/// </summary>
	private int m_ScrollAreaBottom;
	private int m_UpgradesYPosEnd;
	private bool m_bDrag;

	/// <summary>
	/// Range of m_aShopSlotsRenderOrder positions the current tab scrolls over: 1-13 for upgrades,
	/// 16-21 for machines and 24-29 for airports. The scroll code keeps m_iCurrentSlot between
	/// these bounds.
	/// </summary>
	private int m_ShopSlotMin;
	private int m_ShopSlotMax;
	private int m_iCurrentSlot;
	/// <summary>
	/// Airport item id handed in by SetTargetAirport. The next switch to the airports tab turns it
	/// into an offset from m_ShopSlotMin and then resets it to 0.
	/// </summary>
	private int m_TargetAirport = 0;

	/// <summary>
	/// The three tab buttons. Exactly one is selected at a time, and OnTouchEnd uses isSelected to
	/// ignore taps on the active tab.
	/// </summary>
	private MenuButtonItem m_pTabUpgrades;
	private MenuButtonItem m_pTabMachines;
	private MenuButtonItem m_pTabAirports;

	/// <summary>
	/// Buttons for the four equipped-upgrade slots; each index equals the slot number passed to
	/// GetPowerupInSlot and PutPowerupInSlot.
	/// </summary>
	private MenuButtonItem[] m_aUpgradeBarButtons = new MenuButtonItem[ 4 ];
	/// <summary>
	/// Tray button showing the current style pack; tapping it toggles the style-pack equip panel.
	/// </summary>
	private MenuButtonItem m_EquipStylePackButton;
	/// <summary>
	/// Pools of four backdrop-layer objects (backdrop, upgrade box, part, icon) that
	/// UpdatePositions reuses for whichever slots are on screen. The index is the count of visible
	/// slots, not the row number.
	/// </summary>
	private GameObject[] m_aBg = new GameObject[ 4 ];
	private GameObject[] m_aIcons = new GameObject[ 4 ];
	private GameObject[] m_aBoxes = new GameObject[ 4 ];
	private GameObject[] m_aParts = new GameObject[ 4 ];
	/// <summary>
	/// Pools of three label sets (sold marker, label body and both edges, title, description),
	/// reused the same way for on-screen rows that have a title.
	/// </summary>
	private GameObject[] m_aSoldMarkers = new GameObject[ 3 ];
	private GameObject[] m_aLabelLefts = new GameObject[ 3 ];
	private GameObject[] m_aLabelRights = new GameObject[ 3 ];
	private GameObject[] m_aLabels = new GameObject[ 3 ];
	private GameObject[] m_aTitles = new GameObject[ 3 ];
	private GameObject[] m_aDescriptions = new GameObject[ 3 ];

	private GameObject m_Header;
	private GameObject m_Footer;
	private GameObject m_Tray;
	/// <summary>
	/// Tag sprites shown while an equip panel is open. The style-pack tag sits by the tray's
	/// style-pack button; the power-up tag is moved over the targeted upgrade slot in OnTouchEnd.
	/// </summary>
	private GameObject m_StylePackWidget;
	private GameObject m_PowerUpWidget;

	/// <summary>
	/// Pieces of the equip popup shared by both panels; they are shown and hidden together from the
	/// open panel's flag.
	/// </summary>
	private GameObject m_EquipPlateTop;
	private GameObject m_EquipPlateMid;
	private GameObject m_EquipPlateBottom;
	private GameObject m_EquipPlateDivider;
	private GameObject m_EquipPlateTitle;
	private GameObject m_EquipPlateDescription;
    
	private Sprite m_hHeader = null;
	private Sprite m_hFooter = null;
	private Sprite m_hBackdrop = null;
	private Sprite m_hBackdropEnd = null;
	private Sprite m_hTray = null;
	private Sprite m_hLabel = null;
	private Sprite m_hLabelEdge = null;
	private Sprite m_hUpgradeBox = null;
	/// <summary>
	/// Four accent graphics for upgrade rows, picked by row index &amp; 3 so that neighbouring rows
	/// differ.
	/// </summary>
	private Sprite[] m_ahUpgradeParts = new Sprite[ 4 ];
	private Sprite m_hSoldMarker = null;
	/// <summary>
	/// Style-pack button images indexed by style-pack id 0-5; the tray button shows the entry for
	/// the current pack.
	/// </summary>
	private Sprite[] m_ahStylePackButtons = new Sprite[ 6 ];
	private Sprite m_hEmptyStylePack = null;
	/// <summary>
	/// Equip-panel buttons indexed by style-pack id. They are built in OnInit and inserted only for
	/// owned packs while the style-pack panel is open.
	/// </summary>
	private MenuButtonItem[] m_apStylePackButtons = new MenuButtonItem[ 6 ];
	private Sprite m_hEmptyUpgrade = null;
	/// <summary>
	/// Equip-panel buttons indexed by upgrade id 0-12, handled the same way for owned upgrades.
	/// </summary>
	private MenuButtonItem[] m_apUpgradeButtons = new MenuButtonItem[ 13 ];
	/// <summary>
	/// True while the style-pack panel is open. Before opening one panel, OnTouchEnd clears the
	/// other panel's flag, so at most one flag is set. Either flag blocks scrolling and tab
	/// switches.
	/// </summary>
	private bool m_bEquipStylePack = false;
	private Sprite m_hMachineWidget = null;
	/// <summary>
	/// Spacing between label sets in pixels: 600 on views wider than 640, otherwise 570. Labels and
	/// buy buttons use this spacing; backdrops use 352.
	/// </summary>
	private int m_LabelWidth;
	private bool m_bEquipUpgrade = false;
	/// <summary>
	/// Upgrade slot 0-3 that the open upgrade panel equips into.
	/// </summary>
	private int m_iEquipUpgradeSlot;
	private Sprite m_hUpgradeWidget = null;

	/// <summary>
	/// Maps each strip position to an s_aShopSlots row. It starts as identity, and OnPageEnter
	/// reorders each section so unowned items come first. The cap positions 0, 14, 15, 22, 23 and
	/// 30 keep their own rows.
	/// </summary>
	private int[] m_aShopSlotsRenderOrder = new int[ 31 ];

	public XRayShopMenu()
	{
		
	}

	/// <summary>
	/// Creates the shared instance on first use. Only the object is made here; the page itself is
	/// built later in OnInit.
	/// </summary>
	public static XRayShopMenu GetInstance()
	{
		if ( s_Instance == null )
		{
			s_Instance = new XRayShopMenu();
		}

		return( s_Instance );
	}

	/// <summary>
	/// If music is on, switches back to the menu music before the base class finishes leaving the
	/// page.
	/// </summary>
	public override void OnExit( int userData )
	{
		if ( Settings.s_Instance.GetMusicOn() )
		{
			GameMaster.s_Instance.PlayMusic( "Menu_music" );
		}

		base.OnExit( userData );
	}


	/// <summary>
	/// Moves the whole plate vertically by a fraction of the view height. fTime 0 leaves it at y 0;
	/// fTime 0.5 on a 1136-high view puts it at 568.
	/// </summary>
	public override void SetWipeIn(float fTime)
	{
		Vector3 pos = m_Plate.transform.localPosition;
        pos.y =  GameMaster.s_Instance.GetViewHeight() * fTime;
        m_Plate.transform.localPosition = pos;
	}

	/// <summary>
	/// Uses the same height-fraction mapping as SetWipeIn.
	/// </summary>
	public override void SetWipeOut(float fTime)
	{
		Vector3 pos = m_Plate.transform.localPosition;
        pos.y =  GameMaster.s_Instance.GetViewHeight() * fTime;
        m_Plate.transform.localPosition = pos;
	}

	/// <summary>
	/// Builds every object of the page under a new canvas plate, creates buttons for all item rows
	/// of s_aShopSlots, and leaves the plate inactive. It must run before OnPageEnter, which relies
	/// on the pools, buttons and sprites made here.
	/// </summary>
	public override bool OnInit()
	{
		// Centre of the view in integer pixels; shifting right by one halves the value, so 640
		// gives 320.
		int cx = GameMaster.s_Instance.GetViewWidth() >> 1;
		int cy = GameMaster.s_Instance.GetViewHeight() >> 1;

		// Identity order until OnPageEnter sorts owned items to the end, so UpdatePositions has a
		// valid mapping even before the first visit.
		for ( int i = 0; i < m_aShopSlotsRenderOrder.Length; i++ )
		{
			m_aShopSlotsRenderOrder[ i ] = i;
		}

		m_LabelWidth = ( GameMaster.s_Instance.GetViewWidth() > 640 ) ? 600 : 570;
		// The page opens on the upgrades tab at its first row.
		m_ShopSlotMin = 1;
		m_ShopSlotMax = 13;
		m_iCurrentSlot = 1;
		
		m_TargetAirport = 0;

		// Only touches between y 208 and this value can start a drag. On a 1136-high view, a touch
		// with y above 866 cannot start one.
		m_ScrollAreaBottom = GameMaster.s_Instance.GetViewHeight() - 126 - 144;

		m_hLabel = (Sprite)Resources.Load("Sprites/menu/xrayshop_label_mid", typeof(Sprite));
		m_hLabelEdge = (Sprite)Resources.Load("Sprites/menu/xrayshop_label_vertborder", typeof(Sprite));

		Vector3 vPos = new Vector3();

		// The plate is the root of every object built here. Wipes move it, and the
		// SetActive(false) at the end hides the whole page.
		m_Plate = new GameObject("XRayShop");
		m_Plate.AddComponent<Canvas>();
		
		m_Plate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
		m_Plate.transform.localPosition = s_vZero;
		m_Plate.transform.localScale = s_vOne;

		// Override sorting lets the plate's canvas draw at its own order instead of inheriting the
		// parent's.
		m_Plate.GetComponent<Canvas>().overrideSorting = true;
		m_Plate.GetComponent<Canvas>().sortingOrder = GameMaster.MENU_ORDER_MAX + 190;

		m_Header = new GameObject("Header");
		m_Header.AddComponent<SpriteRenderer>();
		m_Header.GetComponent<SpriteRenderer>().flipY = true;
		// Sorting offsets above MENU_ORDER_MAX layer the page: backdrops 100, boxes and tray 101,
		// parts and footer 102, icons 103, labels 110, sold markers 115, buttons 150, and the
		// equip popup 191-195 on top.
		m_Header.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 101;
		m_Header.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Sprites/menu/xrayshop_header", typeof(Sprite));
		m_Header.transform.SetParent(m_Plate.transform, false);
		vPos = m_Header.transform.localPosition;
		vPos.x = cx;
		// Places the header half its own sprite height down; a 200-pixel-tall sprite is centred at
		// 100.
		vPos.y = m_Header.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
		m_Header.transform.localPosition = vPos;

		m_StylePackWidget = new GameObject("StylePackWidget");
		m_StylePackWidget.AddComponent<SpriteRenderer>();
		m_StylePackWidget.GetComponent<SpriteRenderer>().flipY = true;
		m_StylePackWidget.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 193;
		m_StylePackWidget.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Sprites/menu/xrayshop_machinwidgettag", typeof(Sprite));
		m_StylePackWidget.transform.SetParent(m_Plate.transform, false);
		vPos = m_StylePackWidget.transform.localPosition;
		// Same x as the tray's style-pack button (cx + 200), 14 pixels apart in y.
		vPos.x = cx + 200;
		vPos.y = GameMaster.s_Instance.GetViewHeight() - 198;
		m_StylePackWidget.transform.localPosition = vPos;	
		
		// No position yet; OnTouchEnd moves it over whichever upgrade slot is being equipped.
		m_PowerUpWidget = new GameObject("PowerUpWidget");
		m_PowerUpWidget.AddComponent<SpriteRenderer>();
		m_PowerUpWidget.GetComponent<SpriteRenderer>().flipY = true;
		m_PowerUpWidget.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 193;
		m_PowerUpWidget.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Sprites/menu/xrayshop_upgradewidgettag", typeof(Sprite));
		m_PowerUpWidget.transform.SetParent(m_Plate.transform, false);

		// The equip popup is built from three pieces: the top at height − 878, the stretched
		// middle at height − 578 and the bottom at height − 285. The divider sits at height − 457.
		m_EquipPlateTop = new GameObject("EquipPlateTop");
		m_EquipPlateTop.AddComponent<SpriteRenderer>();
		m_EquipPlateTop.GetComponent<SpriteRenderer>().flipY = true;
		m_EquipPlateTop.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 192;
		m_EquipPlateTop.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Sprites/menu/menu_largepopup_t", typeof(Sprite));
		m_EquipPlateTop.transform.SetParent(m_Plate.transform, false);
		vPos = m_EquipPlateTop.transform.localPosition;
		vPos.x = cx;
		vPos.y = GameMaster.s_Instance.GetViewHeight() - 198 - 680;
		m_EquipPlateTop.transform.localPosition = vPos;	

		m_EquipPlateBottom = new GameObject("EquipPlateBottom");
		m_EquipPlateBottom.AddComponent<SpriteRenderer>();
		m_EquipPlateBottom.GetComponent<SpriteRenderer>().flipY = true;
		m_EquipPlateBottom.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 192;
		m_EquipPlateBottom.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Sprites/menu/menu_largepopup_b", typeof(Sprite));
		m_EquipPlateBottom.transform.SetParent(m_Plate.transform, false);
		vPos = m_EquipPlateBottom.transform.localPosition;
		vPos.x = cx;
		vPos.y = GameMaster.s_Instance.GetViewHeight() - 198 - 87;
		m_EquipPlateBottom.transform.localPosition = vPos;	

		m_EquipPlateMid = new GameObject("EquipPlateMid");
		m_EquipPlateMid.AddComponent<SpriteRenderer>();
		m_EquipPlateMid.GetComponent<SpriteRenderer>().flipY = true;
		m_EquipPlateMid.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 191;
		m_EquipPlateMid.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Sprites/menu/menu_largepopup_m", typeof(Sprite));
		m_EquipPlateMid.transform.SetParent(m_Plate.transform, false);
		vPos = m_EquipPlateMid.transform.localPosition;
		vPos.x = cx;
		vPos.y = GameMaster.s_Instance.GetViewHeight() - 198 - 380;
		m_EquipPlateMid.transform.localPosition = vPos;	
		vPos.x = 1.0f;
		// Scales the middle piece to span 600 pixels whatever its sprite height; a 100-pixel
		// sprite gets a y scale of 6.
		vPos.y = 600.0f / m_EquipPlateMid.GetComponent<SpriteRenderer>().sprite.rect.height;
		m_EquipPlateMid.transform.localScale = vPos;
		
		m_EquipPlateDivider = new GameObject("EquipPlateDivider");
		m_EquipPlateDivider.AddComponent<SpriteRenderer>();
		m_EquipPlateDivider.GetComponent<SpriteRenderer>().flipY = true;
		m_EquipPlateDivider.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 192;
		m_EquipPlateDivider.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Sprites/menu/menu_divider", typeof(Sprite));
		m_EquipPlateDivider.transform.SetParent(m_Plate.transform, false);
		vPos = m_EquipPlateDivider.transform.localPosition;
		vPos.x = cx;
		vPos.y = GameMaster.s_Instance.GetViewHeight() - 198 - 259;
		m_EquipPlateDivider.transform.localPosition = vPos;	

		// The popup title gets its own canvas with override sorting at +195, so it draws above the
		// popup sprites at 191-193.
		m_EquipPlateTitle = new GameObject( "EquipPlateTitle" );
		m_EquipPlateTitle.AddComponent<Canvas>();
		m_EquipPlateTitle.GetComponent<Canvas>().overrideSorting = true;
		m_EquipPlateTitle.GetComponent<Canvas>().sortingOrder = GameMaster.MENU_ORDER_MAX + 195;
		m_EquipPlateTitle.AddComponent<Text>();
		m_EquipPlateTitle.GetComponent<Text>().font = GameMaster.s_Instance.m_BigFont;
		m_EquipPlateTitle.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
		m_EquipPlateTitle.GetComponent<Text>().fontSize = 40;
		m_EquipPlateTitle.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
		m_EquipPlateTitle.GetComponent<Text>().color = s_White;
		// A pivot y of 1 anchors the text at its top edge, so the position set below is where the
		// first line starts.
		vPos = m_EquipPlateTitle.GetComponent<Text>().rectTransform.pivot;
		vPos.y = 1.0f;
		m_EquipPlateTitle.GetComponent<Text>().rectTransform.pivot = vPos;
		m_EquipPlateTitle.transform.SetParent( m_Plate.transform, false );
		// An x and z scale of 1 with a y scale of −1 mirrors the text vertically, matching the
		// flipY used on every sprite of the page.
		vPos.z = vPos.x = 1f;
		vPos.y = -1.0f;
		m_EquipPlateTitle.transform.localScale = vPos;
		vPos.x = cx;
		vPos.y = GameMaster.s_Instance.GetViewHeight() - 198 - 680 - 20;
		m_EquipPlateTitle.transform.localPosition = vPos;	
		m_EquipPlateTitle.GetComponent<Text>().text = "EQUIP";
		m_EquipPlateTitle.GetComponent<Canvas>().overrideSorting = true;

		m_EquipPlateDescription = new GameObject( "EquipPlateDescription" );
		m_EquipPlateDescription.AddComponent<Canvas>();
		m_EquipPlateDescription.GetComponent<Canvas>().overrideSorting = true;
		m_EquipPlateDescription.GetComponent<Canvas>().sortingOrder = GameMaster.MENU_ORDER_MAX + 195;
		m_EquipPlateDescription.AddComponent<Text>();
		m_EquipPlateDescription.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallFont;
		m_EquipPlateDescription.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Wrap;
		m_EquipPlateDescription.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
		m_EquipPlateDescription.GetComponent<Text>().fontSize = 28;
		m_EquipPlateDescription.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
		m_EquipPlateDescription.GetComponent<Text>().color = s_Black;
		// A fixed 550-pixel width makes long descriptions wrap inside the popup; vertical overflow
		// lets extra lines run on instead of being cut.
		m_EquipPlateDescription.GetComponent<Text>().rectTransform.SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, 550 );
		vPos = m_EquipPlateDescription.GetComponent<Text>().rectTransform.pivot;
		vPos.y = 1.0f;
		m_EquipPlateDescription.GetComponent<Text>().rectTransform.pivot = vPos;
		m_EquipPlateDescription.transform.SetParent( m_Plate.transform, false );
		vPos.z = vPos.x = 1f;
		vPos.y = -1.0f;
		m_EquipPlateDescription.transform.localScale = vPos;
		vPos.x = cx;
		vPos.y = GameMaster.s_Instance.GetViewHeight() - 198 - 250;
		m_EquipPlateDescription.transform.localPosition = vPos;	
		m_EquipPlateDescription.GetComponent<Canvas>().overrideSorting = true;


		m_Footer = new GameObject("Footer");
		m_Footer.AddComponent<SpriteRenderer>();
		m_Footer.GetComponent<SpriteRenderer>().flipY = true;
		m_Footer.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 102;
		m_Footer.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Sprites/menu/xrayshop_footer", typeof(Sprite));
		m_Footer.transform.SetParent(m_Plate.transform, false);
		vPos = m_Footer.transform.localPosition;
		vPos.x = cx;
		// Footer centre sits 63 pixels short of the view height.
		vPos.y = GameMaster.s_Instance.GetViewHeight() - 63;
		m_Footer.transform.localPosition = vPos;
		vPos.y = 1.0f;
		// Stretches the footer to the full view width; a 640-wide sprite on a 750-wide view gets
		// an x scale of about 1.17.
		vPos.x = (float)GameMaster.s_Instance.GetViewWidth()/m_Footer.GetComponent<SpriteRenderer>().sprite.rect.width;
		m_Footer.transform.localScale = vPos;

		m_Tray = new GameObject("Tray");
		m_Tray.AddComponent<SpriteRenderer>();
		m_Tray.GetComponent<SpriteRenderer>().flipY = true;
		m_Tray.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 101;
		m_Tray.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Sprites/menu/xrayshop_tray", typeof(Sprite));
		m_Tray.transform.SetParent(m_Plate.transform, false);
		vPos = m_Tray.transform.localPosition;
		vPos.x = cx;
		vPos.y = GameMaster.s_Instance.GetViewHeight() - 184;
		m_Tray.transform.localPosition = vPos;

		// Four backdrop-layer pools. Their sprites are assigned later in UpdatePositions, so they
		// start empty.
		for ( int i = 0; i < 4; i++ )
		{
			GameObject pObject = new GameObject( "Bg_" + i );
			pObject.AddComponent<SpriteRenderer>();
			pObject.GetComponent<SpriteRenderer>().flipY = true;
			pObject.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 100;
			pObject.transform.SetParent(m_Plate.transform, false);
			m_aBg[ i ] = pObject;

			pObject = new GameObject( "Box_" + i );
			pObject.AddComponent<SpriteRenderer>();
			pObject.GetComponent<SpriteRenderer>().flipY = true;
			pObject.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 101;
			pObject.transform.SetParent(m_Plate.transform, false);
			m_aBoxes[ i ] = pObject;

			pObject = new GameObject( "Part_" + i );
			pObject.AddComponent<SpriteRenderer>();
			pObject.GetComponent<SpriteRenderer>().flipY = true;
			pObject.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 102;
			pObject.transform.SetParent(m_Plate.transform, false);
			m_aParts[ i ] = pObject;

			pObject = new GameObject( "Icon_" + i );
			pObject.AddComponent<SpriteRenderer>();
			pObject.GetComponent<SpriteRenderer>().flipY = true;
			pObject.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 103;
			pObject.transform.SetParent(m_Plate.transform, false);
			m_aIcons[ i ] = pObject;
		}

		// Three label sets whose labels and sold markers draw over the backdrop layer.
		for ( int i = 0; i < 3; i++ )
		{
			GameObject pObject = new GameObject( "Sold_" + i );
			pObject.AddComponent<SpriteRenderer>();
			pObject.GetComponent<SpriteRenderer>().flipY = true;
			pObject.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 115;
			pObject.transform.SetParent(m_Plate.transform, false);
			m_aSoldMarkers[ i ] = pObject;

			pObject = new GameObject( "Label_" + i );
			pObject.AddComponent<SpriteRenderer>();
			pObject.GetComponent<SpriteRenderer>().flipY = true;
			pObject.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 110;
			pObject.GetComponent<SpriteRenderer>().sprite = m_hLabel;
			vPos.y = 1.0f;
			// Stretches the label body to 544 pixels; the edge pieces that UpdatePositions places
			// 274 pixels to each side close it off.
			vPos.x =  544.0f / m_hLabel.rect.width;
			pObject.transform.localScale = vPos;
			pObject.transform.SetParent(m_Plate.transform, false);
			m_aLabels[ i ] = pObject;

			pObject = new GameObject( "LabelLeft_" + i );
			pObject.AddComponent<SpriteRenderer>();
			pObject.GetComponent<SpriteRenderer>().flipY = true;
			pObject.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 110;
			pObject.GetComponent<SpriteRenderer>().sprite = m_hLabelEdge;
			pObject.transform.SetParent(m_Plate.transform, false);
			m_aLabelLefts[ i ] = pObject;

			pObject = new GameObject( "LabelRight_" + i );
			pObject.AddComponent<SpriteRenderer>();
			pObject.GetComponent<SpriteRenderer>().flipY = true;
			// The right edge reuses the left-edge sprite, mirrored in x.
			pObject.GetComponent<SpriteRenderer>().flipX = true;
			pObject.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.MENU_ORDER_MAX + 110;
			pObject.GetComponent<SpriteRenderer>().sprite = m_hLabelEdge;
			pObject.transform.SetParent(m_Plate.transform, false);
			m_aLabelRights[ i ] = pObject;

			pObject = new GameObject( "Title_" + i );
			pObject.AddComponent<Text>();
			pObject.GetComponent<Text>().font = GameMaster.s_Instance.m_BigFont;
			pObject.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
			pObject.GetComponent<Text>().fontSize = 40;
			pObject.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
			pObject.GetComponent<Text>().color = s_Black;
			vPos = pObject.GetComponent<Text>().rectTransform.pivot;
			vPos.y = 1.0f;
			pObject.GetComponent<Text>().rectTransform.pivot = vPos;
			pObject.transform.SetParent(m_Plate.transform, false);
			vPos.z = vPos.x = 1f;
			vPos.y = -1.0f;
			pObject.transform.localScale = vPos;
			m_aTitles[ i ] = pObject;

			pObject = new GameObject( "Description_" + i );
			pObject.AddComponent<Text>();
			pObject.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallFont;
			pObject.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Wrap;
			pObject.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
			pObject.GetComponent<Text>().fontSize = 28;
			pObject.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
			pObject.GetComponent<Text>().color = s_Black;
			// Descriptions wrap at 520 pixels, 12 inside each side of the 544-pixel label.
			pObject.GetComponent<Text>().rectTransform.SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, ( 544 - 24 ) );
			vPos = pObject.GetComponent<Text>().rectTransform.pivot;
			vPos.y = 1.0f;
			pObject.GetComponent<Text>().rectTransform.pivot = vPos;
			pObject.transform.SetParent(m_Plate.transform, false);
			vPos.z = vPos.x = 1f;
			vPos.y = -1.0f;
			pObject.transform.localScale = vPos;
			m_aDescriptions[ i ] = pObject;
		}

		int yPos;
		
		// Close button at cx + 272, y 48. The argument position that buy buttons fill with a row's
		// m_AnalyticsButtonId gets 1 here, 5 for more bucks, 2-4 for the tabs and 0 for the equip
		// buttons.
		const int ITEM_ID_CLOSE = (int)eItemID.IID_CLOSE;
		yPos = 48;
		MenuItemBaseData closeButtonData = new MenuItemBaseData( ITEM_ID_CLOSE, "menu/menu_closebutton", s_White, false, cx +272, yPos, 0, 0, 1, GameMaster.MENU_ORDER_MAX + 150);
		
		const int ITEM_ID_MORE_BUCKS = (int)eItemID.IID_MORE_BUCKS;
		yPos = GameMaster.s_Instance.GetViewHeight() - 62;
		int lPosX = GameMaster.s_Instance.GetViewWidth() - 200;
		MenuItemBaseData moreBucksButtonData = new MenuItemBaseData( ITEM_ID_MORE_BUCKS, "menu/xrayshop_getmore", s_White, false, lPosX, yPos, 0, 0, 5, GameMaster.MENU_ORDER_MAX + 150);

		const int ITEM_ID_TAB_UPGRADES = (int)eItemID.IID_TAB_UPGRADES;
		// The tabs have no image of their own here, just 200 × 80 areas 208 pixels apart at y 152;
		// each gets its graphic through SetSelectedGfx below.
		MenuItemBaseData upgradeButtonData = new MenuItemBaseData( ITEM_ID_TAB_UPGRADES, (string)null, s_White, false, cx - 208, 152, 200, 80, 2, GameMaster.MENU_ORDER_MAX + 150);
		
		const int ITEM_ID_TAB_MACHINES = (int)eItemID.IID_TAB_MACHINES;
		MenuItemBaseData machineButtonData = new MenuItemBaseData( ITEM_ID_TAB_MACHINES, (string)null, s_White, false, cx, 152, 200, 80, 3, GameMaster.MENU_ORDER_MAX + 150);
		
		const int ITEM_ID_TAB_AIRPORTS = (int)eItemID.IID_TAB_AIRPORTS;
		MenuItemBaseData airportButtonData = new MenuItemBaseData( ITEM_ID_TAB_AIRPORTS, (string)null, s_White, false, cx + 208, 152, 200, 80, 4, GameMaster.MENU_ORDER_MAX + 150);

		const int ITEM_ID_EQUIP_STYLEPACK = (int)eItemID.IID_EQUIP_STYLE_PACK;
		// Style-pack equip button on the tray at (cx + 200, height − 184); its image is set on
		// each visit from the current pack.
		MenuItemBaseData equipStylePackData = new MenuItemBaseData( ITEM_ID_EQUIP_STYLEPACK, (string)null, s_White, false, cx + ( 200 ) , GameMaster.s_Instance.GetViewHeight() - 184, 176, 100, 0, GameMaster.MENU_ORDER_MAX + 150);
		
		const int ITEM_ID_EQUIP_UPGRADE_1 = (int)eItemID.IID_EQUIP_UPGRADE_1;
		// Four 84 × 72 upgrade-slot buttons spaced 96 pixels apart from cx − 233, so slot 3 is at
		// cx + 55. OnTouchEnd recomputes the same x to place the power-up tag.
		MenuItemBaseData equipUpgrade1Data = new MenuItemBaseData( ITEM_ID_EQUIP_UPGRADE_1, (string)null, s_White, false, cx - 233 , GameMaster.s_Instance.GetViewHeight() - 196, 84, 72, 0, GameMaster.MENU_ORDER_MAX + 150);
		
		const int ITEM_ID_EQUIP_UPGRADE_2 = (int)eItemID.IID_EQUIP_UPGRADE_2;
		MenuItemBaseData equipUpgrade2Data = new MenuItemBaseData( ITEM_ID_EQUIP_UPGRADE_2, (string)null, s_White, false, cx - 233 + ( 1 * 96 ) , GameMaster.s_Instance.GetViewHeight() - 196, 84, 72, 0, GameMaster.MENU_ORDER_MAX + 150);

		const int ITEM_ID_EQUIP_UPGRADE_3 = (int)eItemID.IID_EQUIP_UPGRADE_3;
		MenuItemBaseData equipUpgrade3Data = new MenuItemBaseData( ITEM_ID_EQUIP_UPGRADE_3, (string)null, s_White, false, cx - 233 + ( 2 * 96 ) , GameMaster.s_Instance.GetViewHeight() - 196, 84, 72, 0, GameMaster.MENU_ORDER_MAX + 150);
		
		const int ITEM_ID_EQUIP_UPGRADE_4 = (int)eItemID.IID_EQUIP_UPGRADE_4;
		MenuItemBaseData equipUpgrade4Data = new MenuItemBaseData( ITEM_ID_EQUIP_UPGRADE_4, (string)null, s_White, false, cx - 233 + ( 3 * 96 ) , GameMaster.s_Instance.GetViewHeight() - 196, 84, 72, 0, GameMaster.MENU_ORDER_MAX + 150);

		m_hBackdrop = (Sprite)Resources.Load("Sprites/menu/xrayshop_backdrop", typeof(Sprite));
		m_hBackdropEnd = (Sprite)Resources.Load("Sprites/menu/xrayshop_backdropend", typeof(Sprite));

		m_hUpgradeBox = (Sprite)Resources.Load("Sprites/menu/xrayshop_upgradebox", typeof(Sprite));
		m_ahUpgradeParts[ 0 ] = (Sprite)Resources.Load("Sprites/menu/xrayshop_upgradepart1", typeof(Sprite));
		m_ahUpgradeParts[ 1 ] = (Sprite)Resources.Load("Sprites/menu/xrayshop_upgradepart2", typeof(Sprite));
		m_ahUpgradeParts[ 2 ] = (Sprite)Resources.Load("Sprites/menu/xrayshop_upgradepart3", typeof(Sprite));
		m_ahUpgradeParts[ 3 ] = (Sprite)Resources.Load("Sprites/menu/xrayshop_upgradepart4", typeof(Sprite));
		m_hSoldMarker = (Sprite)Resources.Load("Sprites/menu/xrayshop_soldout", typeof(Sprite));
		m_ahStylePackButtons[ 0 ] = (Sprite)Resources.Load("Sprites/menu/xrayshop_stlyepackbutton1", typeof(Sprite));
		m_ahStylePackButtons[ 1 ] = (Sprite)Resources.Load("Sprites/menu/xrayshop_stlyepackbutton2", typeof(Sprite));
		m_ahStylePackButtons[ 2 ] = (Sprite)Resources.Load("Sprites/menu/xrayshop_stlyepackbutton3", typeof(Sprite));
		m_ahStylePackButtons[ 3 ] = (Sprite)Resources.Load("Sprites/menu/xrayshop_stlyepackbutton4", typeof(Sprite));
		m_ahStylePackButtons[ 4 ] = (Sprite)Resources.Load("Sprites/menu/xrayshop_stlyepackbutton5", typeof(Sprite));
		m_ahStylePackButtons[ 5 ] = (Sprite)Resources.Load("Sprites/menu/xrayshop_stlyepackbutton6", typeof(Sprite));		
		m_hEmptyStylePack = (Sprite)Resources.Load("Sprites/menu/xrayshop_stylepack_empty", typeof(Sprite));
		m_hEmptyUpgrade = (Sprite)Resources.Load("Sprites/menu/xrayshop_emptyupgrade", typeof(Sprite));
		
		// AddMenuItem returns the added item. The equip buttons are kept so that OnPageEnter and
		// OnTouchEnd can change their images later.
		AddMenuItem( new MenuButtonItem(), closeButtonData );		
		AddMenuItem( new MenuButtonItem(), moreBucksButtonData );		
		m_EquipStylePackButton = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), equipStylePackData );		
		m_aUpgradeBarButtons[ 0 ] = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), equipUpgrade1Data );		
		m_aUpgradeBarButtons[ 1 ] = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), equipUpgrade2Data );		
		m_aUpgradeBarButtons[ 2 ] = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), equipUpgrade3Data );		
		m_aUpgradeBarButtons[ 3 ] = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), equipUpgrade4Data );		
				
		// The upgrades tab starts selected, matching the m_ShopSlotMin of 1 and m_ShopSlotMax of
		// 13 set above.
		m_pTabUpgrades = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), upgradeButtonData );
		m_pTabUpgrades.SetSelectedGfx((Sprite)Resources.Load("Sprites/menu/xrayshop_upgradesbutton", typeof(Sprite)));  
		m_pTabUpgrades.SetSelected( true );

		m_pTabMachines = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), machineButtonData );
		m_pTabMachines.SetSelectedGfx((Sprite)Resources.Load("Sprites/menu/xrayshop_machinesbutton", typeof(Sprite)));  
		m_pTabMachines.SetSelected( false );

		m_pTabAirports = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), airportButtonData );
		m_pTabAirports.SetSelectedGfx((Sprite)Resources.Load("Sprites/menu/xrayshop_airportsbutton", typeof(Sprite)));  
		m_pTabAirports.SetSelected( false );


		// Fills the table rows with runtime sprites and buttons. Because s_aShopSlots is static,
		// these references live on the shared rows rather than on this instance.
		for ( int i = 0; i < s_aShopSlots.Length; i++ )
		{
			// Provisional x at 640 per row; UpdatePositions replaces the x of every buy button.
			int iPosX = cx + ( 640 * i );

			switch( s_aShopSlots[ i ].m_Type )
			{
			// Rows of type 0 and 1 are end caps around each section. They get only the backdrop
			// end graphic (mirrored for type 1) and IDs of −1, so no eItemID value can match them
			// in OnTouchEnd.
			case 0:
				s_aShopSlots[ i ].m_ItemId = -1;
				s_aShopSlots[ i ].m_ButtonId = -1;
				s_aShopSlots[ i ].m_hBg = m_hBackdropEnd;
				break;

			case 1:
				s_aShopSlots[ i ].m_ItemId = -1;
				s_aShopSlots[ i ].m_ButtonId = -1;
				s_aShopSlots[ i ].m_hBg = m_hBackdropEnd;
				s_aShopSlots[ i ].m_bFlipX = true;
				break;
			
			case 2:
				s_aShopSlots[ i ].m_hBg = m_hBackdrop;
				s_aShopSlots[ i ].m_hUpgradeBox = m_hUpgradeBox;
				// The part graphic cycles with the row index; row 5 gets index 1, the second part
				// sprite.
				s_aShopSlots[ i ].m_hUpgradePart = m_ahUpgradeParts[ i & 3 ];
				s_aShopSlots[ i ].m_hUpgradeIcon =  (Sprite)Resources.Load("Sprites/" + s_aShopSlots[ i ].m_pszIconName, typeof(Sprite));;
				
				// The buy button shows the row's display price as text. Its y stays at cy + 160,
				// while its x follows scrolling.
				MenuItemBaseData buyShopUpgradeData = new MenuItemBaseData( s_aShopSlots[ i ].m_ButtonId, "menu/menu_buy-button", s_White, false, iPosX, cy + 160, 0, 0, s_aShopSlots[ i ].m_AnalyticsButtonId, GameMaster.MENU_ORDER_MAX + 150);
				s_aShopSlots[ i ].m_pBuyButton = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), buyShopUpgradeData );
				s_aShopSlots[ i ].m_pBuyButton.SetText( 0, 12, GameMaster.s_Instance.m_BigFont, s_Black, s_aShopSlots[ i ].m_pszDisplayPrice );
				
				// Places this upgrade's equip-panel button on a four-column grid by item id. The
				// column is id & 3, in 106-pixel steps from cx − 164; the row is id >> 2, in
				// 86-pixel steps. Item 5 lands at cx − 58, height − 692.
				int xPos = cx - 164 + ( ( s_aShopSlots[ i ].m_ItemId & 3 ) * 106 );
				int yPosUpgrade = GameMaster.s_Instance.GetViewHeight() - 198 - 580 + ( ( s_aShopSlots[ i ].m_ItemId >> 2 ) * 86 );
				
				MenuItemBaseData upgradeData = new MenuItemBaseData( s_aShopSlots[ i ].m_ButtonId, s_aShopSlots[ i ].m_pszIconName, s_White, false, xPos, yPosUpgrade, 0, 0, 0, GameMaster.MENU_ORDER_MAX + 192);
				// The panel button carries the same button ID as the row's buy button, so
				// OnTouchEnd routes both through one case and uses the panel flags to tell
				// equipping from buying.
				m_apUpgradeButtons[ s_aShopSlots[ i ].m_ItemId ] = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), upgradeData );
				// Removed right after creation so it stays hidden until the upgrade panel inserts
				// it for an owned item.
				RemoveItem( m_apUpgradeButtons[ s_aShopSlots[ i ].m_ItemId ] );
				break;

			case 3:
				s_aShopSlots[ i ].m_hBg = m_hBackdrop;
				
				// A non-null s_apszMachineBuyButtonIcons entry for the pack replaces the standard
				// buy-button image, and no price text is added. With a null entry, the standard
				// button carries the price.
				MenuItemBaseData buyStylePackData = new MenuItemBaseData( s_aShopSlots[ i ].m_ButtonId, s_apszMachineBuyButtonIcons[s_aShopSlots[ i ].m_ItemId] != null ? s_apszMachineBuyButtonIcons[s_aShopSlots[ i ].m_ItemId] : "menu/menu_buy-button", s_White, false, iPosX, cy + 160, 0, 0, s_aShopSlots[ i ].m_AnalyticsButtonId, GameMaster.MENU_ORDER_MAX + 150);
				s_aShopSlots[ i ].m_pBuyButton = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), buyStylePackData );
				if(s_apszMachineBuyButtonIcons[s_aShopSlots[ i ].m_ItemId] == null){
					s_aShopSlots[ i ].m_pBuyButton.SetText( 0, 12, GameMaster.s_Instance.m_BigFont, s_Black, s_aShopSlots[ i ].m_pszDisplayPrice );
				}
				s_aShopSlots[ i ].m_hStylePack =  (Sprite)Resources.Load("Sprites/" + s_aShopSlots[ i ].m_pszIconName, typeof(Sprite));;
				
				// Two-column grid for the style-pack panel: odd ids at cx + 106, even ids at cx −
				// 106, with rows 116 pixels apart by id >> 1. Id 3 sits at cx + 106, height − 651.
				int xPos1 = cx + ( ( s_aShopSlots[ i ].m_ItemId & 1) == 1 ? 106 : -106 );
				int yPos1 = GameMaster.s_Instance.GetViewHeight() - 198 - 569 + ( ( s_aShopSlots[ i ].m_ItemId >> 1 ) * 116 );
				
				// The image path is built from id + 1, so id 0 uses the first button image, the
				// same one stored in m_ahStylePackButtons[0].
				MenuItemBaseData stylePackData = new MenuItemBaseData( s_aShopSlots[ i ].m_ButtonId, "menu/xrayshop_stlyepackbutton" + (s_aShopSlots[ i ].m_ItemId+1), s_White, false, xPos1, yPos1, 0, 0, 0, GameMaster.MENU_ORDER_MAX + 192);
				m_apStylePackButtons[ s_aShopSlots[ i ].m_ItemId ] = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), stylePackData );
				RemoveItem( m_apStylePackButtons[ s_aShopSlots[ i ].m_ItemId ] );
				break;

				
			// Airports get a buy button and an icon only; no equip-panel button is made for them.
			case 4:
				s_aShopSlots[ i ].m_hBg = m_hBackdrop;
				
				MenuItemBaseData buyAirportData = new MenuItemBaseData( s_aShopSlots[ i ].m_ButtonId, "menu/menu_buy-button", s_White, false, iPosX, cy + 160, 0, 0, s_aShopSlots[ i ].m_AnalyticsButtonId, GameMaster.MENU_ORDER_MAX + 150);
				s_aShopSlots[ i ].m_pBuyButton = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), buyAirportData );
				s_aShopSlots[ i ].m_pBuyButton.SetText( 0, 12, GameMaster.s_Instance.m_BigFont, s_Black, s_aShopSlots[ i ].m_pszDisplayPrice );
				s_aShopSlots[ i ].m_hAirport =  (Sprite)Resources.Load("Sprites/" + s_aShopSlots[ i ].m_pszIconName, typeof(Sprite));;
				break;
			}
		}

		// Starts at rest and hidden; OnPageEnter does the per-visit setup.
		m_ScrollX = 0;
		m_Plate.SetActive( false );

		return( true );
	}	

	/// <summary>
	/// Turns finger drags into horizontal strip scrolling. Base handling runs first; while
	/// m_bItemHit is set or an equip panel is open, touches do not scroll.
	/// </summary>
	public override void OnTouch( float fTimeStep, List< TouchEvent > rTouch )
	{
		base.OnTouch(fTimeStep, rTouch);
		
		if ( m_bItemHit == false && m_bEquipStylePack == false && m_bEquipUpgrade == false )
		{
			// Truncated starting offset, compared after the loop so that UpdatePositions is
			// skipped when nothing moved.
			int prevScrollX = (int)m_ScrollX;
			
			for ( int i = 0; i < rTouch.Count; i++ )
			{
				TouchEvent pTouch = rTouch[ i ];

				// Only a touch that begins in the strip band arms a drag. Arming resets velocity
				// sampling so that an earlier fling does not carry over.
				if ( pTouch.m_event == eTouchEvent.TE_BEGIN && ( pTouch.m_pos.y >= 208 && pTouch.m_pos.y <= m_ScrollAreaBottom ) )
				{
					m_StartDrag = (int)pTouch.m_pos.x;
					m_LastTickDrag = m_StartDrag;
					m_bDrag = true;
					m_nSamples = 0;
					m_iSampleIndex = 0;
					m_ScrollSpeed = 0.0f;
				}


				if ( m_bDrag == true )
				{
					if ( pTouch.m_event == eTouchEvent.TE_MOVE || pTouch.m_event == eTouchEvent.TE_END )
					{
						// Each move or end event adds the x change since the previous event;
						// events at x 300 and then 320 add 20 to m_ScrollX.
						int dragAmount = (int)pTouch.m_pos.x - m_StartDrag;
						m_StartDrag = (int)pTouch.m_pos.x;
						m_ScrollX += dragAmount;

						// Steps slots, with rubber-band ends. Between 88 and 176 pixels nothing
						// steps; past 176 the strip moves one slot and the offset shifts back by a
						// full 352-pixel slot. At the first slot the offset is pinned at 88
						// instead.
						if ( m_ScrollX > 88 )
						{
							if ( m_iCurrentSlot > m_ShopSlotMin )
							{
								if ( m_ScrollX > 176 )
								{
									m_iCurrentSlot--;

									// Keeps the picture steady. Slot 5 with offset 180 becomes
									// slot 4 with offset −172, and each row's x (cx + offset + 352
									// × (row − current)) stays the same.
									m_ScrollX -= 352;
								}
							}
							else
							{
								m_ScrollX = 88;
							}
						}
						else if ( m_ScrollX < -88 )
						{
							if ( m_iCurrentSlot < m_ShopSlotMax )
							{
								if ( m_ScrollX < -176 )
								{
									m_iCurrentSlot++;

									m_ScrollX += 352;
								}
							}
							else
							{
								// At the last slot, dragging left is pinned at −88.
								m_ScrollX = -88;
							}
						}
					}
				}

				// End or cancel stops the drag; OnTick then lets the averaged speed carry the
				// strip.
				if ( pTouch.m_event == eTouchEvent.TE_CANCEL || pTouch.m_event == eTouchEvent.TE_END )
				{
					m_bDrag = false;
				}
			}

			// The float offset is compared with the truncated start, so any fractional change also
			// counts as movement.
			if ( m_ScrollX != prevScrollX )
			{
				UpdatePositions();
			}
		}
	}

	/// <summary>
	/// Handles every button tap on this page, keyed by eItemID. Item buttons from the strip and
	/// from the equip panels arrive with the same IDs, so the panel flags choose between equipping
	/// and buying.
	/// </summary>
	public override void OnTouchEnd( int buttonID )
	{
		switch ( buttonID )
		{
		// Leaving the shop also slides the wallet out, the counterpart of the WipeIn in
		// OnPageEnter.
		case (int)eItemID.IID_CLOSE:
			m_Manager.ClearOverlayPage(0);
			
		    GameMaster.s_Instance.GetWallet().WipeOut();
			break;

		// Takes both sets of panel buttons off the page and clears both panel flags.
		case (int)eItemID.IID_CLOSE_EQUIP:
			for ( int i = 0; i < 6; i++ )
			{
				RemoveItem( m_apStylePackButtons[ i ] );
			}
			m_bEquipUpgrade = false;
			for ( int i = 0; i < 13; i++ )
			{
				RemoveItem( m_apUpgradeButtons[ i ] );
			}
			m_bEquipStylePack = false;
			break;
			


		case (int)eItemID.IID_TAB_UPGRADES:
	
			// Tab taps are ignored while an equip panel is open, and tapping the already active
			// tab does nothing.
			if ( m_bEquipStylePack == false && m_bEquipUpgrade == false)
			{
				if ( m_pTabUpgrades.isSelected() == false )
				{
					m_pTabUpgrades.SetSelected( true );
					m_pTabMachines.SetSelected( false );
					m_pTabAirports.SetSelected( false );
					m_ShopSlotMin = 1;
					m_ShopSlotMax = 13;
					// Holds the current picture at the moment of the switch and lets OnTick glide
					// to the section's first row; the speed is cleared so an old fling does not
					// continue.
					m_ScrollX = ( m_ShopSlotMin - m_iCurrentSlot ) * 352;
					m_iCurrentSlot = m_ShopSlotMin;
					m_nSamples = 0;
					m_iSampleIndex = 0;
					m_ScrollSpeed = 0.0f;
				}
			}
			
			break;

		case (int)eItemID.IID_TAB_MACHINES:
		
			if ( m_bEquipStylePack == false && m_bEquipUpgrade == false )
			{
				if ( m_pTabMachines.isSelected() == false )
				{
					m_pTabUpgrades.SetSelected( false );
					m_pTabMachines.SetSelected( true );
					m_pTabAirports.SetSelected( false );
					m_ShopSlotMin = 16;
					m_ShopSlotMax = 21;
					// Worked example: going from upgrade slot 5 to machines sets the offset to (16
					// − 5) × 352 = 3872 with current slot 16, so nothing jumps; the offset then
					// eases to 0.
					m_ScrollX = ( m_ShopSlotMin - m_iCurrentSlot ) * 352;
					m_iCurrentSlot = m_ShopSlotMin;
					m_nSamples = 0;
					m_iSampleIndex = 0;
					m_ScrollSpeed = 0.0f;
				}
			}
			break;

		case (int)eItemID.IID_TAB_AIRPORTS:
			if ( m_bEquipStylePack == false && m_bEquipUpgrade == false )
			{
				if ( m_pTabAirports.isSelected() == false )
				{
					m_pTabUpgrades.SetSelected( false );
					m_pTabMachines.SetSelected( false );
					m_pTabAirports.SetSelected( true );
					m_ShopSlotMin = 24;
					m_ShopSlotMax = 29;

					// The Airport Ranks must be redone if any new airports are added
					if ( m_TargetAirport == 3 )
					{
						m_TargetAirport = 0;
					}

					// Converts the requested airport id into its place in the airports section as
					// ordered on page entry, where unowned airports come first. Id 3 maps to 0; id
					// 4 maps to 0 if airport 3 is owned, otherwise 1. Ids not handled here pass
					// through unchanged.
					if ( m_TargetAirport == 4 )
					{
						if ( GameMaster.s_Instance.HaveAirport( 3 ) == true )
						{
							m_TargetAirport = 0;
						}
						else
						{
							m_TargetAirport = 1;
						}
					}

					// For id 6, counts how many of airports 3 and 4 are still unowned and would
					// sit ahead of it: owning both gives 0, owning one gives 1, owning neither
					// gives 2.
					if ( m_TargetAirport == 6 )
					{
						if ( GameMaster.s_Instance.HaveAirport( 3 ) == true && GameMaster.s_Instance.HaveAirport( 4 ) == true )
						{
							m_TargetAirport = 0;
						}
						else
						if ( GameMaster.s_Instance.HaveAirport( 3 ) == true )
						{
							m_TargetAirport = 1;
						}
						else
						if ( GameMaster.s_Instance.HaveAirport( 4 ) == true )
						{
							m_TargetAirport = 1;
						}
						else
						{
							m_TargetAirport = 2;
						}
					}

					// Jumps to that row with the same hold-and-glide offset; an offset of 1 from
					// machines slot 18 gives (25 − 18) × 352 = 2464 and current slot 25.
					// m_TargetAirport is then cleared, so a later plain tab tap starts at the
					// first airport.
					m_ScrollX = ( ( m_ShopSlotMin + m_TargetAirport ) - m_iCurrentSlot ) * 352;
					m_iCurrentSlot = m_ShopSlotMin + m_TargetAirport;
					m_nSamples = 0;
					m_iSampleIndex = 0;
					m_ScrollSpeed = 0.0f;
					
					m_TargetAirport = 0;

				}
			}
				
			// The airports tip is requested on every tap of this tab, even when the switch above
			// was skipped.
			Tutorial.s_Instance.InitTutorial( 35, "TIP", "<size=40><color=#bc0000ff>AIRPORTS</color></size>\n\nUse X-Ray bucks\nto buy new Airports!\n \nNOTICE:\nYou must Reach ELITE RANK\nbefore you can play new airports!", 25, false, false );
			break;

		case (int)eItemID.IID_MORE_BUCKS:
			m_Manager.SetTutorialPage( BuyBucksMenu.s_Instance, true );
			break;

		// Toggles the style-pack panel, first closing the upgrade panel if it is open. Opening
		// stops any drag and shows the popup, the tag, and the current pack's title and
		// description.
		case (int)eItemID.IID_EQUIP_STYLE_PACK:
			if ( m_bEquipUpgrade == true )
			{
				m_bEquipUpgrade = false;
				for ( int i = 0; i < 13; i++ )
				{
					RemoveItem( m_apUpgradeButtons[ i ] );
				}
			}
			m_bEquipStylePack = !m_bEquipStylePack;
			m_bDrag = false;
			m_StylePackWidget.SetActive( m_bEquipStylePack );
			m_PowerUpWidget.SetActive( false );
			// The popup pieces follow the style flag, so a second tap on the button hides them
			// again.
			m_EquipPlateTop.SetActive( m_bEquipStylePack );
			m_EquipPlateBottom.SetActive( m_bEquipStylePack );
			m_EquipPlateMid.SetActive( m_bEquipStylePack );
			m_EquipPlateDivider.SetActive( m_bEquipStylePack );
			m_EquipPlateTitle.SetActive( m_bEquipStylePack );
			m_EquipPlateDescription.SetActive( m_bEquipStylePack );
			m_EquipPlateDescription.GetComponent<Text>().text = string.Format( "<size=40>{0}</size>\n{1}", GetStylePack( GameMaster.s_Instance.GetCurrentStylePack() ).m_pszTitle, GetStylePack( GameMaster.s_Instance.GetCurrentStylePack() ).m_pszDescription );

			if ( m_bEquipStylePack == true )
			{
				for ( int i = 0; i < 6; i++ )
				{
					// Only packs the player owns get a button in the panel.
					if ( GameMaster.s_Instance.HaveStylePack( i ) == true )
					{
						InsertItem( m_apStylePackButtons[ i ], null, true );
					}
				}
			}
			else
			{
				for ( int i = 0; i < 6; i++ )
				{
					RemoveItem( m_apStylePackButtons[ i ] );
				}
			}
			break;

		// Opens, retargets or closes the upgrade panel for slot 0-3. Tapping the targeted slot
		// again closes it; tapping another slot keeps the panel open and moves the target.
		case (int)eItemID.IID_EQUIP_UPGRADE_1:
		case (int)eItemID.IID_EQUIP_UPGRADE_2:
		case (int)eItemID.IID_EQUIP_UPGRADE_3:
		case (int)eItemID.IID_EQUIP_UPGRADE_4:
			if ( m_bEquipStylePack == true )
			{
				m_StylePackWidget.SetActive( false );
				m_bEquipStylePack = false;
				for ( int i = 0; i < 6; i++ )
				{
					RemoveItem( m_apStylePackButtons[ i ] );
				}
			}

			// Slot number from the consecutive enum values; IID_EQUIP_UPGRADE_3 (9) minus
			// IID_EQUIP_UPGRADE_1 (7) gives slot 2.
			int nCurrentUpgradeSlotNumber = buttonID - (int)eItemID.IID_EQUIP_UPGRADE_1;

			if ( m_bEquipUpgrade == true )
			{
				if ( m_iEquipUpgradeSlot == nCurrentUpgradeSlotNumber )
				{
					m_bEquipUpgrade = false;
					for ( int i = 0; i < 13; i++ )
					{
						RemoveItem( m_apUpgradeButtons[ i ] );
					}
				}
				else
				{
					m_iEquipUpgradeSlot = nCurrentUpgradeSlotNumber;
				}
			}
			else
			{
				m_bEquipUpgrade = true;
				m_iEquipUpgradeSlot = nCurrentUpgradeSlotNumber;
				// Only owned upgrades, ids 0-12, get a button in the panel.
				for ( int i = 0; i < 13; i++ )
				{
					if ( GameMaster.s_Instance.HavePowerup( (ePowerUps)i ) == true )
					{
						InsertItem( m_apUpgradeButtons[ i ], null, true );
					}
				}
			}
			
			
			Vector3 nPos = m_PowerUpWidget.transform.localPosition;
			// Centres the power-up tag over the targeted slot with the same spacing as the bar
			// buttons; slot 2 gives cx − 41, with y 16 less than the bar buttons.
			nPos.x = (GameMaster.s_Instance.GetViewWidth() >> 1) - 233 + ( m_iEquipUpgradeSlot * 96 );
			nPos.y = GameMaster.s_Instance.GetViewHeight() - 196 - 16;
			m_PowerUpWidget.transform.localPosition = nPos;	
			

			
			// Stops any drag so the strip does not keep following the finger under the popup.
			m_bDrag = false;
			m_EquipPlateTop.SetActive( m_bEquipUpgrade );
			m_EquipPlateBottom.SetActive( m_bEquipUpgrade );
			m_EquipPlateMid.SetActive( m_bEquipUpgrade );
			m_EquipPlateDivider.SetActive( m_bEquipUpgrade );
			m_EquipPlateTitle.SetActive( m_bEquipUpgrade );
			m_EquipPlateDescription.SetActive( m_bEquipUpgrade );
			// Shows what the targeted slot holds now, or an empty description when it holds
			// IID_NONE.
			ePowerUps power = GameMaster.s_Instance.GetPowerupInSlot( m_iEquipUpgradeSlot );
			string pszDescription = string.Empty;
			if ( power != ePowerUps.IID_NONE )
			{
				pszDescription = string.Format( "<size=40>{0}</size>\n{1}", GetPowerup( power ).m_pszTitle, GetPowerup( power ).m_pszDescription );
			}
			m_EquipPlateDescription.GetComponent<Text>().text = pszDescription;
			m_PowerUpWidget.SetActive( m_bEquipUpgrade );
			break;

		// Taps on a row's buy button, or on an equip-panel button with the same ID.
		case (int)eItemID.IID_BUY_XRAY_SUPER:
		case (int)eItemID.IID_BUY_CONVEY_SPEED:
		case (int)eItemID.IID_BUY_TIME_WARP:
		case (int)eItemID.IID_BUY_BOOSTER:
		case (int)eItemID.IID_BUY_BOOSTER2:
		case (int)eItemID.IID_BUY_LUGGAGE_LIGHTENER:
		case (int)eItemID.IID_BUY_WARNING_LIGHT:
		case (int)eItemID.IID_BUY_IRRADIATOR:
		case (int)eItemID.IID_BUY_SMART_X_RAY:
		case (int)eItemID.IID_BUY_ULTRA_X_RAY:
		case (int)eItemID.IID_BUY_ULTIMATE_X_RAY:
		case (int)eItemID.IID_BUY_RARE_ITEM_MAGNET:
		case (int)eItemID.IID_BUY_HOLDING_PEN:
		case (int)eItemID.IID_BUY_STYLEPACK_1:
		case (int)eItemID.IID_BUY_STYLEPACK_2:
		case (int)eItemID.IID_BUY_STYLEPACK_3:
		case (int)eItemID.IID_BUY_STYLEPACK_4:
		case (int)eItemID.IID_BUY_STYLEPACK_5:
		case (int)eItemID.IID_BUY_STYLEPACK_6:
		case (int)eItemID.IID_BUY_AIRPORT_4:
		case (int)eItemID.IID_BUY_AIRPORT_5:
		case (int)eItemID.IID_BUY_AIRPORT_7:
		{
			int slotIndex = -1;
			// Finds the table row whose button ID was reported; caps carry −1 and never match.
			for ( int i = 0; i < s_aShopSlots.Length; i++ )
			{
				if ( s_aShopSlots[ i ].m_ButtonId == buttonID )
				{
					slotIndex = i;
					break;
				}
			}

			// Types 2-4 are purchasable items; types 0 and 1 are caps.
			if ( s_aShopSlots[ slotIndex ].m_Type > 1 )
			{
				// With a panel open, a tap equips instead of buying. It only acts when the row
				// matches the open panel and the item is owned; otherwise the tap does nothing.
				if ( m_bEquipStylePack == true )
				{
					// Equipping a pack updates the game state, the tray button image and the popup
					// text.
					if ( s_aShopSlots[ slotIndex ].m_Type == 3 && GameMaster.s_Instance.HaveStylePack( s_aShopSlots[ slotIndex ].m_ItemId ) )
					{
						GameMaster.s_Instance.SetCurrentStylePack( s_aShopSlots[ slotIndex ].m_ItemId );
						m_EquipStylePackButton.SetImage( m_ahStylePackButtons[ GameMaster.s_Instance.GetCurrentStylePack() ] );
						m_EquipPlateDescription.GetComponent<Text>().text = string.Format( "<size=40>{0}</size>\n{1}", GetStylePack( GameMaster.s_Instance.GetCurrentStylePack() ).m_pszTitle, GetStylePack( GameMaster.s_Instance.GetCurrentStylePack() ).m_pszDescription );
					}
				}
				else if ( m_bEquipUpgrade == true )
				{
					if ( s_aShopSlots[ slotIndex ].m_Type == 2 && GameMaster.s_Instance.HavePowerup( (ePowerUps)s_aShopSlots[ slotIndex ].m_ItemId ) )
					{
						ePowerUps ePowerupId = (ePowerUps)s_aShopSlots[ slotIndex ].m_ItemId;
						// An upgrade may sit in only one slot, so any slot already holding it is
						// emptied first. Moving Time Warp from slot 0 to slot 2 clears slot 0 and
						// fills slot 2.
						for ( int i = 0; i < 4; i++ )
						{
							if ( GameMaster.s_Instance.GetPowerupInSlot( i ) == ePowerupId )
							{
								GameMaster.s_Instance.PutPowerupInSlot( i, ePowerUps.IID_NONE );
								m_aUpgradeBarButtons[ i ].SetImage( null );
							}
						}

						GameMaster.s_Instance.PutPowerupInSlot( m_iEquipUpgradeSlot, ePowerupId );
						m_aUpgradeBarButtons[ m_iEquipUpgradeSlot ].SetImage( GetPowerup( ePowerupId ).m_hUpgradeIcon );
						m_EquipPlateDescription.GetComponent<Text>().text = string.Format( "<size=40>{0}</size>\n{1}", GetPowerup( ePowerupId ).m_pszTitle, GetPowerup( ePowerupId ).m_pszDescription );
					}
				}
				else if ( GameMaster.s_Instance.GetWallet().GetBucks() >= s_aShopSlots[ slotIndex ].m_Price )
				{
					// Purchase path, reached when the wallet covers the price. Each type records
					// the purchase, removes the row's buy button and redraws the strip.
					switch( s_aShopSlots[ slotIndex ].m_Type )
					{
					case 2:
					{
						// Finds the first empty upgrade slot before buying, so the new upgrade can
						// be equipped straight away.
						int equipToSlot = -1;
						for (int i = 0; equipToSlot == -1 && i < 4; i++ )
						{
							if ( GameMaster.s_Instance.GetPowerupInSlot( i ) == ePowerUps.IID_NONE )
							{
								equipToSlot = i;
							}
						}
							
						GameMaster.s_Instance.BoughtPowerup( (ePowerUps)s_aShopSlots[ slotIndex ].m_ItemId, s_aShopSlots[ slotIndex ].m_Price );
						
						RemoveItem( s_aShopSlots[ slotIndex ].m_pBuyButton );
						UpdatePositions();
						
						// If all four slots are taken, the upgrade is bought but left unequipped,
						// and a tip explains the limit.
						if ( equipToSlot != -1 )
						{
							GameMaster.s_Instance.PutPowerupInSlot( equipToSlot, (ePowerUps)s_aShopSlots[ slotIndex ].m_ItemId );
							m_aUpgradeBarButtons[ equipToSlot ].SetImage( GetPowerup( (ePowerUps)s_aShopSlots[ slotIndex ].m_ItemId ).m_hUpgradeIcon );
						}
						else
						{
							Tutorial.s_Instance.InitTutorial( 30, "TIP", "<size=40><color=#bc0000ff>UN-EQUIP</color></size>\n\nYou can only have 4 upgrades\nequipped at a time.\n \nYou must un-equip one\nto equip a fifth.", 22, false, false );
						}
						break;
					}
						
					case 3:
						GameMaster.s_Instance.BoughtStylePack( s_aShopSlots[ slotIndex ].m_ItemId, s_aShopSlots[ slotIndex ].m_Price );
						RemoveItem( s_aShopSlots[ slotIndex ].m_pBuyButton );
						UpdatePositions();
						break;

					case 4:
						GameMaster.s_Instance.BoughtAirport( s_aShopSlots[ slotIndex ].m_ItemId, s_aShopSlots[ slotIndex ].m_Price );
						RemoveItem( s_aShopSlots[ slotIndex ].m_pBuyButton );
						UpdatePositions();
						
						// The after-purchase airport tip is skipped when GetCurrentLevel returns
						// 4.
						if ( GameMaster.s_Instance.GetCurrentLevel() != 4 )
						{
							Tutorial.s_Instance.InitTutorial( 36, "TIP", "<size=40><color=#bc0000ff>CONGRATULATIONS</color></size>\n\nYou have purchased a new Airport.\n \nHowever, you must reach\nELITE RANK\nbefore you can play it!", 25, false, false );
						}
						break;
					}


					// Saved once after a successful purchase. Equip changes in this handler do not
					// call Save; GameMaster saves them when the app pauses or quits.
					GameMaster.s_Instance.Save( false );
				}
				else
				{
					// Not enough bucks, so the bucks purchase page opens instead.
					m_Manager.SetTutorialPage( BuyBucksMenu.s_Instance, true );
				}
			}
			break;
		}

		default:
			break;
		}
	}

	/// <summary>
	/// Prepares each visit: wallet and music, scroll and panel state, equip-bar images from the
	/// saved choices, and each section's row order, with buy buttons only for unowned items. The
	/// tab and m_iCurrentSlot are not reset, so the strip reopens on the last viewed row of the
	/// last tab.
	/// </summary>
	public override void OnPageEnter( MenuPage pParent )
	{
		// The wallet is hidden, then wiped in with bill animation type 1 while the shop is open.
		GameMaster.s_Instance.GetWallet().Hide();
		GameMaster.s_Instance.GetWallet().WipeIn();
		GameMaster.s_Instance.GetWallet().SetBillAnimationType( 1 );
		
		if ( Settings.s_Instance.GetMusicOn() )
		{
			GameMaster.s_Instance.PlayMusic( "Store menu music" );
		}

		// Clears drag and fling state so nothing left from a previous visit moves the strip.
		m_bDrag = false;
		m_StartDrag = 0;
		m_LastTickDrag = 0;
		m_nSamples = 0;
		m_iSampleIndex = 0;
		m_ScrollX = 0;
		m_nSamples = 0;
		m_ScrollSpeed = 0;
		m_TargetAirport = 0;

		// Both equip panels start closed, with popup pieces, tags and panel buttons hidden and
		// both flags cleared.
		m_EquipPlateTop.SetActive(false);
		m_EquipPlateBottom.SetActive(false);
		m_EquipPlateMid.SetActive(false);
		m_EquipPlateDivider.SetActive(false);
		m_EquipPlateTitle.SetActive(false);
		m_EquipPlateDescription.SetActive(false);

		m_StylePackWidget.SetActive( false );
		for ( int i = 0; i < 6; i++ )
		{
			RemoveItem( m_apStylePackButtons[ i ] );
		}
		m_bEquipUpgrade = false;
		m_PowerUpWidget.SetActive( false );
		for ( int i = 0; i < 13; i++ )
		{
			RemoveItem( m_apUpgradeButtons[ i ] );
		}
		m_bEquipStylePack = false;

		// The tray and bar buttons show the current style pack and each slot's upgrade icon, or no
		// image for an empty slot.
		m_EquipStylePackButton.SetImage( m_ahStylePackButtons[ GameMaster.s_Instance.GetCurrentStylePack() ] );
		for ( int i = 0; i < 4; i++ )
		{
			m_aUpgradeBarButtons[ i ].SetImage( GameMaster.s_Instance.GetPowerupInSlot( i ) != ePowerUps.IID_NONE ? GetPowerup( GameMaster.s_Instance.GetPowerupInSlot( i ) ).m_hUpgradeIcon : null );
		}

		// Write cursors into m_aShopSlotsRenderOrder, one per section start: 1 for upgrades, 16
		// for machines, 24 for airports.
		int upgradeIndex = 1;
		int stylepackIndex = 16;
		int airportIndex = 24;

		// First pass: unowned items, in table order, go first in their section and get their buy
		// button back. Every buy button is removed first, so owned items end up without one.
		for ( int i = 1; i < 31; i++ )
		{
			if ( s_aShopSlots[ i ].m_pBuyButton != null )
			{
				RemoveItem( s_aShopSlots[ i ].m_pBuyButton );
				
				if ( s_aShopSlots[ i ].m_Type == 2 && GameMaster.s_Instance.HavePowerup( (ePowerUps)s_aShopSlots[ i ].m_ItemId ) == false )
				{
					m_aShopSlotsRenderOrder[ upgradeIndex++ ] = i;
					InsertItem( s_aShopSlots[ i ].m_pBuyButton, null, true );
				}
				if ( s_aShopSlots[ i ].m_Type == 3 && GameMaster.s_Instance.HaveStylePack( s_aShopSlots[ i ].m_ItemId ) == false )
				{
					m_aShopSlotsRenderOrder[ stylepackIndex++ ] = i;
					InsertItem( s_aShopSlots[ i ].m_pBuyButton, null, true );
				}
				if ( s_aShopSlots[ i ].m_Type == 4 && GameMaster.s_Instance.HaveAirport( s_aShopSlots[ i ].m_ItemId ) == false)
				{
					m_aShopSlotsRenderOrder[ airportIndex++ ] = i;
					InsertItem( s_aShopSlots[ i ].m_pBuyButton, null, true );
				}
			}
		}
		
		// Second pass appends owned items after the unowned ones; if upgrade rows 1 and 3 are
		// owned, that section becomes 2, 4, 5, …, 13, 1, 3. The cursors end at 14, 22 and 30, so
		// the cap positions are untouched.
		for ( int i = 1; i < 31; i++ )
		{
			if ( s_aShopSlots[ i ].m_pBuyButton != null )
			{
				if ( s_aShopSlots[ i ].m_Type == 2 && GameMaster.s_Instance.HavePowerup( (ePowerUps)s_aShopSlots[ i ].m_ItemId ) == true)
				{
					m_aShopSlotsRenderOrder[ upgradeIndex++ ] = i;
				}
				if ( s_aShopSlots[ i ].m_Type == 3 && GameMaster.s_Instance.HaveStylePack( s_aShopSlots[ i ].m_ItemId ) == true)
				{
					m_aShopSlotsRenderOrder[ stylepackIndex++ ] = i;
				}
				if ( s_aShopSlots[ i ].m_Type == 4 && GameMaster.s_Instance.HaveAirport( s_aShopSlots[ i ].m_ItemId ) == true)
				{
					m_aShopSlotsRenderOrder[ airportIndex++ ] = i;
				}
			}
		}
		
		// Draws once with the new order before the page shows.
		UpdatePositions();
		
		//Tutorial stuff
		Tutorial.s_Instance.InitTutorial( 33, "TIP", "<size=40><color=#bc0000ff>X-RAY SHOP</color></size>\n\nWelcome to the X-Ray Shop!\n \nHere you can buy Upgrades,\nNew X-Ray Machines\nand New Airports.", 24, false, false );
		// The second shop tip, pointing to the other tabs, is requested once at least four of the
		// 13 upgrades are owned.
		int nUnlockedUpgradesCount = 0;
		for ( int i = 0; i < 13; i++ )
		{
			if ( GameMaster.s_Instance.HavePowerup( (ePowerUps)i ) == true )
			{
				nUnlockedUpgradesCount++;
			}
		}
		if ( nUnlockedUpgradesCount >= 4 )
		{
			Tutorial.s_Instance.InitTutorial( 34, "TIP", "<size=40><color=#bc0000ff>X-RAY SHOP</color></size>\n\nDon't miss the X-Ray Machines\nand New Airports\navailable in the other\nsections of the shop!", 24, false, false );
		}
		
		// The base entry runs last, after all the state above is ready.
		base.OnPageEnter( pParent );
	}

	/// <summary>
	/// Per-tick scroll motion. When not dragging, it applies and decays the fling speed, steps
	/// slots on fast flings and eases the offset to 0 so the current row settles centred. While
	/// dragging, it only samples drag velocity; OnTouch moves the strip.
	/// </summary>
	public override void OnTick( float fTimeStep )
	{
		int prevScrollX = (int)m_ScrollX;

		if ( m_bDrag == false )
		{
			// Fling step: at 2000 px/s and a 0.016 s tick, the offset grows by 32 and the speed
			// drops to 1600. The 0.8 factor applies per tick, not per second.
			m_ScrollX += m_ScrollSpeed * fTimeStep;
			m_ScrollSpeed *= 0.8f;

			// Slot stepping here needs a fast fling of over 352 px/s after decay; slower motion
			// just eases back to the current row. The thresholds and end pinning mirror OnTouch,
			// and pinning also stops the fling.
			if ( Mathf.Abs( m_ScrollSpeed ) > 352 )
			{
				if ( m_ScrollX > 88 )
				{
					if ( m_iCurrentSlot > m_ShopSlotMin )
					{
						if ( m_ScrollX > 176 )
						{
							m_iCurrentSlot--;

							m_ScrollX -= 352;
						}
					}
					else
					{
						m_ScrollSpeed = 0;
						m_ScrollX = 88;
					}
				}
				else if ( m_ScrollX < -88 )
				{
					if ( m_iCurrentSlot < m_ShopSlotMax )
					{
						if ( m_ScrollX < -176 )
						{
							m_iCurrentSlot++;

							m_ScrollX += 352;
						}
					}
					else
					{
						m_ScrollSpeed = 0;
						m_ScrollX = -88;
					}
				}
			}

			// Eases the offset toward the current row's centre by 20% per tick; an offset of 3872
			// after a tab switch falls below 0.1 in about 48 ticks.
			m_ScrollX *= 0.8f;
			// Snaps tiny offsets to exactly 0 so the easing ends and the redraws stop.
			if ( Mathf.Abs( m_ScrollX ) < 0.1f )
			{
				m_ScrollX = 0;
				prevScrollX = 0;
			}

			// prevScrollX is truncated, so a fractional offset redraws every tick until it reaches
			// exactly 0.
			if ( m_ScrollX != prevScrollX )
			{
				UpdatePositions();
			}
		}
		else
		{
			// Ages older velocity samples by 0.8 each tick so the newest motion weighs most in the
			// average.
			for ( int i = 0; i < m_nSamples; i++ )
			{
				m_aScrollSpeedAcc[ i ] *= 0.8f;
			}
			// Pixels dragged since the last tick, divided by tick time; moving from x 300 to 310
			// in 0.02 s gives 500 px/s.
			m_aScrollSpeedAcc[ m_iSampleIndex ] = ( m_StartDrag - m_LastTickDrag ) / fTimeStep;
			// The & 7 wraps the index through 0-7, matching the eight-entry buffer.
			m_iSampleIndex = ( ( m_iSampleIndex + 1 ) & 7 );
			if ( m_nSamples < 8 )
			{
				m_nSamples++;
			}
			m_ScrollSpeed = 0;
			for ( int i = 0; i < m_nSamples; i++ )
			{
				m_ScrollSpeed += m_aScrollSpeedAcc[ i ];
			}
			// Mean of the stored samples; m_nSamples is at least 1 after the increment above, so
			// the division is defined.
			m_ScrollSpeed /= m_nSamples;

			// The next tick measures from here.
			m_LastTickDrag = m_StartDrag;
		}

		base.OnTick( fTimeStep );
	}

	/// <summary>
	/// Places every on-screen row by walking all 31 strip positions through
	/// m_aShopSlotsRenderOrder. Labels, titles and buy buttons use m_LabelWidth spacing with the
	/// offset scaled to match; backdrops and icons use 352-pixel spacing. Visible rows take pool
	/// objects in order after every pooled object has been hidden.
	/// </summary>
	public void UpdatePositions()
	{
		int cx = GameMaster.s_Instance.GetViewWidth() >> 1;
		int cy = GameMaster.s_Instance.GetViewHeight() >> 1;

		// Hides every pooled object first; only the rows found visible below are shown again.
		for ( int i = 0; i < 4; i++ )
		{
			m_aBg[ i ].SetActive( false );
			m_aBoxes[ i ].SetActive( false );
			m_aParts[ i ].SetActive( false );
			m_aIcons[ i ].SetActive( false );
		}
		for ( int i = 0; i < 3; i++ )
		{
			m_aSoldMarkers[ i ].SetActive( false );
			m_aLabels[ i ].SetActive( false );
			m_aLabelLefts[ i ].SetActive( false );
			m_aLabelRights[ i ].SetActive( false );
			m_aTitles[ i ].SetActive( false );
			m_aDescriptions[ i ].SetActive( false );
		}

		int nVisibleBgCount = 0;
		int nVisibleDescriptionCount = 0;
		for ( int i = 0; i < 31; i++ )
		{
			int shopSlotIndex = m_aShopSlotsRenderOrder[ i ];

			// Label x: the 352-based offset is scaled to label spacing, so offset 100 with width
			// 600 moves labels by (int)170.45 = 170 pixels.
			int xPos = cx + (int)( m_ScrollX * ( m_LabelWidth / 352.0 ) ) + ( m_LabelWidth * i ) - ( m_LabelWidth * m_iCurrentSlot );
			
			if ( s_aShopSlots[ shopSlotIndex ].m_pBuyButton != null )
			{
				// Every buy button follows its row's label x, visible or not, while its y stays at
				// its target value.
				s_aShopSlots[ shopSlotIndex ].m_pBuyButton.SetPosition( xPos, (int)s_aShopSlots[ shopSlotIndex ].m_pBuyButton.GetTargetPos().y );
			}
			
			// A row counts as visible when its 640-pixel span overlaps the view. On a 640-wide
			// view at rest, the current row and its two neighbours pass the test.
			if ( xPos + 320 > 0 && xPos - 320 < GameMaster.s_Instance.GetViewWidth())
			{
				// Caps have no title, so they show a backdrop but no label set.
				if ( s_aShopSlots[ shopSlotIndex ].m_pszTitle != null )
				{
					// Label body at x with its edges 274 pixels to either side; the title sits 120
					// and the description 60 less in y than the label.
					Vector3 vPos = m_aLabelLefts[ nVisibleDescriptionCount ].transform.localPosition;
					vPos.y = cy + 80;
					vPos.x = xPos - 274;
					m_aLabelLefts[ nVisibleDescriptionCount ].transform.localPosition = vPos;
					m_aLabelLefts[ nVisibleDescriptionCount ].SetActive( true );

					vPos.x = xPos;
					m_aLabels[ nVisibleDescriptionCount ].transform.localPosition = vPos;
					m_aLabels[ nVisibleDescriptionCount ].SetActive( true );

					vPos.x = xPos + 274;
					m_aLabelRights[ nVisibleDescriptionCount ].transform.localPosition = vPos;
					m_aLabelRights[ nVisibleDescriptionCount ].SetActive( true );

					vPos.y = cy + 80 - 120;
					vPos.x = xPos;
					m_aTitles[ nVisibleDescriptionCount ].transform.localPosition = vPos;
					m_aTitles[ nVisibleDescriptionCount ].GetComponent<Text>().text = s_aShopSlots[ shopSlotIndex ].m_pszTitle;
					m_aTitles[ nVisibleDescriptionCount ].SetActive( true );

					vPos.y = cy + 80 - 60;
					m_aDescriptions[ nVisibleDescriptionCount ].transform.localPosition = vPos;
					m_aDescriptions[ nVisibleDescriptionCount ].GetComponent<Text>().text = s_aShopSlots[ shopSlotIndex ].m_pszDescription;
					m_aDescriptions[ nVisibleDescriptionCount ].SetActive( true );

					// Owned items get a sold marker on their label, so a bought item stays in the
					// strip, sorted after the unowned ones.
					if ( ( s_aShopSlots[ shopSlotIndex ].m_Type == 2 && GameMaster.s_Instance.HavePowerup( (ePowerUps)s_aShopSlots[ shopSlotIndex ].m_ItemId ) == true ) ||
						( s_aShopSlots[ shopSlotIndex ].m_Type == 3 && GameMaster.s_Instance.HaveStylePack( s_aShopSlots[ shopSlotIndex ].m_ItemId ) == true ) ||
						( s_aShopSlots[ shopSlotIndex ].m_Type == 4 && GameMaster.s_Instance.HaveAirport( s_aShopSlots[ shopSlotIndex ].m_ItemId ) == true ))
					{
						m_aSoldMarkers[ nVisibleDescriptionCount ].GetComponent<SpriteRenderer>().sprite = m_hSoldMarker;
						vPos = m_aSoldMarkers[ nVisibleDescriptionCount ].transform.localPosition;
						vPos.x = xPos;
						vPos.y = cy + 132 + 28;
						m_aSoldMarkers[ nVisibleDescriptionCount ].transform.localPosition = vPos;
						m_aSoldMarkers[ nVisibleDescriptionCount ].SetActive( true );
					}

					nVisibleDescriptionCount++;
				}
			}

			// Backdrop x uses the raw offset and 352-pixel steps; on a 640-wide view at rest, the
			// current row sits at 320 and its neighbours at −32 and 672.
			xPos = cx + (int)m_ScrollX + ( 352 * i ) - ( 352 * m_iCurrentSlot );
			if ( xPos + 320 > 0 && xPos - 320 < GameMaster.s_Instance.GetViewWidth())
			{
				m_aBg[ nVisibleBgCount ].GetComponent<SpriteRenderer>().sprite = s_aShopSlots[ shopSlotIndex ].m_hBg;
				m_aBg[ nVisibleBgCount ].GetComponent<SpriteRenderer>().flipX = s_aShopSlots[ shopSlotIndex ].m_bFlipX;
				m_aBg[ nVisibleBgCount ].SetActive( true );
				Vector3 vPos = m_aBg[ nVisibleBgCount ].transform.localPosition;
				vPos.x = xPos;
				vPos.y = cy + 74;
				m_aBg[ nVisibleBgCount ].transform.localPosition = vPos;
				
				// The row's upgrade sprites, style-pack image or airport image decide which extra
				// pieces show; caps have none and show only the backdrop. These tests rely on
				// Unity's object-to-bool conversion.
				if ( s_aShopSlots[ shopSlotIndex ].m_hUpgradeBox )
				{
					m_aBoxes[ nVisibleBgCount ].GetComponent<SpriteRenderer>().sprite = s_aShopSlots[ shopSlotIndex ].m_hUpgradeBox;
					vPos.y = cy - 141;
					m_aBoxes[ nVisibleBgCount ].transform.localPosition = vPos;
					m_aBoxes[ nVisibleBgCount ].SetActive( true );

					m_aParts[ nVisibleBgCount ].GetComponent<SpriteRenderer>().sprite = s_aShopSlots[ shopSlotIndex ].m_hUpgradePart;
					vPos.y = cy - 204;
					m_aParts[ nVisibleBgCount ].transform.localPosition = vPos;
					m_aParts[ nVisibleBgCount ].SetActive( true );

					m_aIcons[ nVisibleBgCount ].GetComponent<SpriteRenderer>().sprite = s_aShopSlots[ shopSlotIndex ].m_hUpgradeIcon;
					vPos.y = cy - 168;
					m_aIcons[ nVisibleBgCount ].transform.localPosition = vPos;
					m_aIcons[ nVisibleBgCount ].SetActive( true );
				}

				if ( s_aShopSlots[ shopSlotIndex ].m_hStylePack )
				{
					m_aIcons[ nVisibleBgCount ].GetComponent<SpriteRenderer>().sprite = s_aShopSlots[ shopSlotIndex ].m_hStylePack;
					vPos.y = cy - 162;
					m_aIcons[ nVisibleBgCount ].transform.localPosition = vPos;
					m_aIcons[ nVisibleBgCount ].SetActive( true );
				}

				if ( s_aShopSlots[ shopSlotIndex ].m_hAirport )
				{
					m_aIcons[ nVisibleBgCount ].GetComponent<SpriteRenderer>().sprite = s_aShopSlots[ shopSlotIndex ].m_hAirport;
					vPos.y = cy - 164;
					m_aIcons[ nVisibleBgCount ].transform.localPosition = vPos;
					m_aIcons[ nVisibleBgCount ].SetActive( true );
				}

				// Counted only for visible rows, so the pool index follows on-screen order.
				nVisibleBgCount++;
			}			
		}
	}

	/// <summary>
	/// Returns the upgrade row with a matching item id, scanning from row 1 while rows are type 2.
	/// The scan stops at the cap at row 14 and then returns null.
	/// </summary>
	public sShopSlot GetPowerup( ePowerUps id )
	{
		for ( int i = 1; s_aShopSlots[ i ].m_Type == 2; i = i + 1 )
		{
			if ( s_aShopSlots[ i ].m_ItemId == (int)id )
			{
				return s_aShopSlots[ i ];
			}
		}
		return( null );
	}

	/// <summary>
	/// Same scan over the style-pack rows from row 16, stopping at the cap at row 22.
	/// </summary>
	public sShopSlot GetStylePack( int id )
	{
		for ( int i = 16; s_aShopSlots[ i ].m_Type == 3; i = i + 1 )
		{
			if ( s_aShopSlots[ i ].m_ItemId == id )
			{
				return s_aShopSlots[ i ];
			}
		}
		return( null );
	}

	/// <summary>
	/// Stores an airport id for the next switch to the airports tab; the airports case in
	/// OnTouchEnd turns it into a row.
	/// </summary>
	public void SetTargetAirport( int id )
	{
		m_TargetAirport = id;
	}

	/// <summary>
	/// Static check for any affordable item that is not yet owned, across all 31 rows; it returns
	/// on the first match. The type test skips the caps.
	/// </summary>
	public static bool GetCanBuySomething()
	{
		for ( int i = 0; i < 31; i++ )
		{
			if ( s_aShopSlots[ i ].m_Type > 1 && GameMaster.s_Instance.GetWallet().GetBucks() >= s_aShopSlots[ i ].m_Price )
			{
				if ( s_aShopSlots[ i ].m_Type == 2 && GameMaster.s_Instance.HavePowerup( (ePowerUps)s_aShopSlots[ i ].m_ItemId ) == false )
				{
					return( true );
				}
				if ( s_aShopSlots[ i ].m_Type == 3 && GameMaster.s_Instance.HaveStylePack( s_aShopSlots[ i ].m_ItemId ) == false )
				{
					return( true );
				}
				if ( s_aShopSlots[ i ].m_Type == 4 && GameMaster.s_Instance.HaveAirport( s_aShopSlots[ i ].m_ItemId ) == false )
				{
					return( true );
				}
			}
		}
		return( false );
	}

	/// <summary>
	/// Optional buy-button images for style packs, indexed by item id; a null entry means the
	/// standard buy button with price text.
	/// </summary>
	private static string[] s_apszMachineBuyButtonIcons = new string[6];
	
	/// <summary>
	/// Shop table in strip order: row 0 cap, rows 1-13 upgrades, 14-15 caps, 16-21 style packs,
	/// 22-23 caps, 24-29 airports, row 30 cap. The leading number matches the m_Type each section
	/// is tested for. The section bounds are hard-coded in OnInit, the tab cases, OnPageEnter,
	/// GetPowerup and GetStylePack, so inserting rows means updating all of them.
	/// </summary>
	private static sShopSlot[] s_aShopSlots = new sShopSlot[]
	{
		new sShopSlot(0, 0, 0, 0, null, 0, null, null, null),
		new sShopSlot(2, 6, 0, 11, "15,000", 15000, "menu/scanner_upgrade2", "Super X-Ray", "Highlights illegal items in yellow.\nPenetrates x-ray proof bags.\nTap to activate. Recharges over time."),
		new sShopSlot(2, 8, 2, 13, "30,000", 30000, "menu/scanner_upgrade3", "Time Warp", "Slows down time\nTap to Activate. Recharges over time."),
		new sShopSlot(2, 9, 3, 14, "50,000", 50000, "menu/scanner_upgrade4", "Recharge Boost", "Makes upgrades recharge faster.\nTap to Activate. Recharges over time."),
		new sShopSlot(2, 7, 1, 12, "75,000", 75000, "menu/scanner_upgrade1", "Turbo Scanner", "Boosts Scanner Speed.\nTap to Activate. Recharges over time."),
		new sShopSlot(2, 11, 5, 16, "90,000", 90000, "menu/scanner_upgrade6", "Luggage Lightener", "Vaporizes half the items in line.\nMakes bags easier to scan.\nTap to Activate. Recharges over time."),
		new sShopSlot(2, 12, 6, 17, "100,000", 100000, "menu/scanner_upgrade7", "Warning Light", "Automatically detects illegal items.\nBlinks if illegal item is unmarked.\n3 blinks per day."),
		new sShopSlot(2, 10, 4, 15, "120,000", 120000, "menu/scanner_upgrade5", "Recharge Boost 2", "Use a second Recharge Boost\nto make recharging even faster.\nTap to Activate. Recharges over time."),
		new sShopSlot(2, 13, 7, 18, "150,000", 150000, "menu/scanner_upgrade8", "Irradiator", "Radiates passengers in line that have\nillegal Items, making them glow.\nTap to Activate. Recharges over time."),
		new sShopSlot(2, 14, 8, 19, "200,000", 200000, "menu/scanner_upgrade9", "Smart X-Ray", "Automatically marks ALL illegal items\nin scanner while active.\nOne use per day."),
		new sShopSlot(2, 110, 12, 23, "250,000", 250000, "menu/scanner_upgrade13", "Holding Pen", "Create a holding pen\nin the passenger queue.\nRecharges over time."),
		new sShopSlot(2, 15, 9, 20, "300,000", 300000, "menu/scanner_upgrade10", "Ultra X-Ray", "Speeds up Scanner\nAND highlights illegal items.\nTap to Activate. One use per day."),
		new sShopSlot(2, 16, 10, 21, "500,000", 500000, "menu/scanner_upgrade11", "Ultimate X-Ray", "Speeds up scanner hyper fast AND\nautomatically marks illegal items.\nOne use per day."),
		new sShopSlot(2, 17, 11, 22, "1,000,000", 1000000, "menu/scanner_upgrade12", "Rare Item Magnet", "Makes Rare Items appear more\noften.\nAlways on."),
		new sShopSlot(1, 0, 0, 0, null, 0, null, null, null),
		new sShopSlot(0, 0, 0, 0, null, 0, null, null, null),
		new sShopSlot(3, 18, 0, 24, "750,000", 750000, "menu/xrayshop_stylepack1", "Classic", "Timeless beige plastic.\nNo Frills."),
		new sShopSlot(3, 22, 4, 28, "750,000", 750000, "menu/xrayshop_stylepack5", "Arcade", "For people with quick fingers.\n10%% faster scanner speed."),
		new sShopSlot(3, 20, 2, 26, "1,000,000", 1000000, "menu/xrayshop_stylepack3", "Pretty In Pink", "Who says airport security has to be\nmacho.\nDecreases recharge times by 10%"),
		new sShopSlot(3, 19, 1, 25, "1,500,000", 1500000, "menu/xrayshop_stylepack2", "Patriot", "Stars and Stripes forever!\nIncreases upgrade duration by 10%"),
		new sShopSlot(3, 21, 3, 27, "1,750,000", 1750000, "menu/xrayshop_stylepack4", "Clockwork", "A fully mechanical Scanner for\nLuddites.\nNever Breaks down!"),
		new sShopSlot(3, 141, 5, 29, "750,000", 750000, "menu/xrayshop_stylepack6", "X-Mas Machine", "X-Rays are for Humbugs!\nX-Mas all year round FTW!"),
		new sShopSlot(1, 0, 0, 0, null, 0, null, null, null),
		new sShopSlot(0, 0, 0, 0, null, 0, null, null, null),
		new sShopSlot(4, 23, 0, 30, "1,000,000", 1000000, "menu/xrayshop_airport_1", "Honolulu", "A great place to start out.\nNice weather and not to tricky.\nRank: OPERATOR and ELITE"),
		new sShopSlot(4, 24, 1, 31, "1,000,000", 1000000, "menu/xrayshop_airport_2", "Las Vegas", "Now that you know the ropes\nspend some time in this busy airport.\nRank: PRO and ELITE"),
		new sShopSlot(4, 25, 2, 32, "1,000,000", 1000000, "menu/xrayshop_airport_3", "Chicago", "Things really get busy at the\nbiggest airport in the country!\nRank: EXPERT and ELITE"),
		new sShopSlot(4, 26, 3, 33, "750,000", 750000, "menu/xrayshop_airport_4", "Aspen", "Prove your worth in this small\nbut busy airport during ski season.\nRank: ELITE ONLY"),
		new sShopSlot(4, 27, 4, 34, "1,000,000", 1000000, "menu/xrayshop_airport_5", "London", "Spend a week at the biggest airport\nin Europe!\nRank: ELITE ONLY"),
		new sShopSlot(4, 153, 6, 36, "1,000,000", 1000000, "menu/xrayshop_airport_7", "Moon Base", "Take a trip to the off world colony\non the moon\nRank: ELITE ONLY"),
		new sShopSlot(1, 0, 0, 0, null, 0, null, null, null),
	};
}
