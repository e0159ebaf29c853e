/*
 * A singleton title-screen page. OnInit builds a Canvas plate with layered background sprites and
 * the menu buttons. OnPageEnter decides whether the review button is shown and may pop a one-time
 * review prompt. OnTouchEnd sends each button ID to an overlay page, the lab page or the store
 * page. OnTick spins the sunshine sprite, pulses the new-feature marker and refreshes the shop
 * badge. OnInit must run before OnPageEnter or OnTick, since the sprites and the m_pReview button
 * they use are only created there.
 */
using UnityEngine;

public class MainMenu : MenuPage
{
  /// <summary>
  /// These values are both the IDs given to MenuItemBaseData and the cases matched in OnTouchEnd.
  /// IID_BG takes 0, so the buttons start at 1.
  /// </summary>
  private enum eItemID
  {
    IID_BG = 0,

    IID_START,
    IID_LOG_BOOK,
    IID_XRAY_SHOP,
    IID_LEADERBOARD,
    IID_OPTIONS,
    IID_REVIEW,
    IID_MORE_APPS,
    IID_SIM_MODE
  }

  public static MainMenu s_Instance = null;

  private GameObject m_Scanner;
  private GameObject m_Agents;
  private GameObject m_Floor;
  private GameObject m_Title;
  private GameObject m_SunShine;
  private GameObject m_NewBadge;
  private GameObject m_NewFeature;

  float m_SunShineAngle;
  
  /// <summary>
  /// An instance field, so the review prompt appears at most once per MainMenu object, however
  /// often the page is entered.
  /// </summary>
  public bool m_bFirstTime = true;

  private float m_fBlinkTimer;
  private MenuButtonItem m_pStart;
  private MenuButtonItem m_pLogBook;
  private MenuButtonItem m_pReview;

  /// <summary>
  /// Creates the instance lazily but does not call OnInit on it.
  /// </summary>
  public static MainMenu GetInstance()
  {
    if (s_Instance == null)
    {
      s_Instance = new MainMenu();
    }
    return s_Instance;
  }

  public override void OnPageEnter(MenuPage pParent)
  {
    // Resetting the timer here restarts the five-second new-feature pulse in OnTick on every
    // entry.
    m_fBlinkTimer = 0.0f;
    GameMaster.s_Instance.SetSimulatorMode(false);

    // remove first, then insert only if we have a proper level
    RemoveItem(m_pReview);

    // Players below career level 1 never see the review button, because it was just removed above.
    if (GameMaster.s_Instance.GetCareerLevel() >= 1)
    {
      InsertItem(m_pReview, null, true);

      // The prompt needs both the first-time flag and a review push counter below 3. Showing it
      // calls SetReviewButtonPushed, just as pressing the review button does.
      if (m_bFirstTime && Settings.s_Instance.GetReviewButtonPushedCounter() < 3)
      {
        m_bFirstTime = false;
        
        Settings.s_Instance.SetReviewButtonPushed();
        
        MessageBox.s_Instance.Show(
          "<size=40>REVIEW</size>\n\nAre you enjoying Airport Scanner? Please leave or update your review to let others know!",
          "Yes",
          "Not Now",
          HandleReview);
      }
    }


    // The badge is set on entry and again on every tick.
    m_NewBadge.SetActive(XRayShopMenu.GetCanBuySomething());

    m_Manager.SetStaticPage(null);
    base.OnPageEnter(pParent);
  }

  public void HandleReview(int iButton)
  {
    // Only button index 1 opens the store page; any other index does nothing.
    if(iButton == 1)
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.android.airportscanner");
    }
  }

  public override bool OnInit()
  {
    // Half of the view size, by shift: a width of 768 gives 384. Every element below is placed
    // relative to these centers.
    int iCenterX = GameMaster.s_Instance.GetViewWidth() >> 1;
    int iCenterY = GameMaster.s_Instance.GetViewHeight() >> 1;

    m_SunShineAngle = 0.0f;
    m_fBlinkTimer = 0.0f;

    Color WhiteOpaque = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    m_Plate = new GameObject("MainMenu");
    m_Plate.AddComponent<Canvas>();
    m_Plate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
    m_Plate.transform.localPosition = s_vZero;
    m_Plate.transform.localScale = s_vOne;
    m_Plate.GetComponent<Canvas>().overrideSorting = true;
    // The plate canvas sorts at 1890. The sprites inside use 1800 to 1860, so the sunshine (1800)
    // draws behind the floor (1802), the agents (1805), the title and scanner (1810) and the
    // badges (1860).
    m_Plate.GetComponent<Canvas>().sortingOrder = 1890;

    m_SunShine = new GameObject("SunShine");
    m_SunShine.AddComponent<SpriteRenderer>();
    m_SunShine.GetComponent<SpriteRenderer>().flipY = true;
    m_SunShine.GetComponent<SpriteRenderer>().sortingOrder = 1800;
    m_SunShine.GetComponent<SpriteRenderer>().sprite = Resources.Load(
      "Sprites/menu/menu_mainmenu_sunshine", typeof(Sprite)) as Sprite;
    m_SunShine.transform.SetParent(m_Plate.transform, false);

    // The vector read from the position is reused for the scale: x and y become 4.2, and z carries
    // over from the position.
    Vector3 scale = m_SunShine.transform.localPosition;
    scale.x = iCenterX;
    scale.y = iCenterY - 72;
    m_SunShine.transform.localPosition = scale;
    scale.x = scale.y = 4.2f;
    m_SunShine.transform.localScale = scale;

    m_Agents = new GameObject("Agents");
    m_Agents.AddComponent<SpriteRenderer>();
    m_Agents.GetComponent<SpriteRenderer>().flipY = true;
    m_Agents.GetComponent<SpriteRenderer>().sortingOrder = 1805;
    m_Agents.GetComponent<SpriteRenderer>().sprite = Resources.Load(
      "Sprites/menu/menu_mainmenu_agents", typeof(Sprite)) as Sprite;
    m_Agents.transform.SetParent(m_Plate.transform, false);

    scale = m_Agents.transform.localPosition;
    scale.x = iCenterX;
    scale.y = iCenterY - 164;
    m_Agents.transform.localPosition = scale;

    m_Title = new GameObject("Title");
    m_Title.AddComponent<SpriteRenderer>();
    m_Title.GetComponent<SpriteRenderer>().flipY = true;
    m_Title.GetComponent<SpriteRenderer>().sortingOrder = 1810;
    m_Title.GetComponent<SpriteRenderer>().sprite = Resources.Load(
      "Sprites/menu/menu_mainmenu_title", typeof(Sprite)) as Sprite;
    m_Title.transform.SetParent(m_Plate.transform, false);

    scale = m_Title.transform.localPosition;
    scale.x = iCenterX;
    scale.y = iCenterY - 334;
    m_Title.transform.localPosition = scale;

    m_Scanner = new GameObject("Scanner");
    m_Scanner.AddComponent<SpriteRenderer>();
    m_Scanner.GetComponent<SpriteRenderer>().flipY = true;
    m_Scanner.GetComponent<SpriteRenderer>().sortingOrder = 1810;
    m_Scanner.GetComponent<SpriteRenderer>().sprite = Resources.Load(
      "Sprites/menu/menu_mainmenu_scanner", typeof(Sprite)) as Sprite;
    m_Scanner.transform.SetParent(m_Plate.transform, false);

    scale = m_Scanner.transform.localPosition;
    scale.x = iCenterX;
    scale.y = iCenterY - 32;
    m_Scanner.transform.localPosition = scale;

    m_Floor = new GameObject("Floor");
    m_Floor.AddComponent<SpriteRenderer>();
    m_Floor.GetComponent<SpriteRenderer>().flipY = true;
    m_Floor.GetComponent<SpriteRenderer>().sortingOrder = 1802;
    m_Floor.GetComponent<SpriteRenderer>().sprite = Resources.Load(
      "Sprites/menu/menu_mainmenu_floor", typeof(Sprite)) as Sprite;
    m_Floor.transform.SetParent(m_Plate.transform, false);

    scale = m_Floor.transform.localPosition;
    scale.x = iCenterX;
    // The scanner's bottom edge is taken as iCenterY - 32 plus half the scanner sprite's height.
    // The floor is centered midway between that edge and the view height. With a height of 1024, a
    // center of 512 and a scanner 200 tall, the edge is 580 and the floor y is 802.
    scale.y = (GameMaster.s_Instance.GetViewHeight() +
      (iCenterY - 32 + m_Scanner.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f)) * 0.5f;
    m_Floor.transform.localPosition = scale;

    scale.x = 1.0f;
    // Stretches the floor vertically to cover the span from the scanner's bottom edge to the view
    // height plus 1. In the same example this gives 445 divided by the floor sprite's height.
    scale.y = (GameMaster.s_Instance.GetViewHeight() + 1 -
      (iCenterY - 32 + m_Scanner.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f)) / m_Floor.GetComponent<SpriteRenderer>().sprite.rect.height;
    m_Floor.transform.localScale = scale;


    m_NewBadge = new GameObject("NewBadge");
    m_NewBadge.AddComponent<SpriteRenderer>();
    m_NewBadge.GetComponent<SpriteRenderer>().flipY = true;
    m_NewBadge.GetComponent<SpriteRenderer>().sortingOrder = 1860;
    m_NewBadge.GetComponent<SpriteRenderer>().sprite = Resources.Load(
      "Sprites/menu/menu_newbadge", typeof(Sprite)) as Sprite;
    m_NewBadge.transform.SetParent(m_Plate.transform, false);

    scale = m_NewBadge.transform.localPosition;
    scale.x = iCenterX - 220;
    scale.y = iCenterY + 344 - 80 + 28;
    m_NewBadge.transform.localPosition = scale;


    m_NewFeature = new GameObject("NewFeature");
    m_NewFeature.AddComponent<SpriteRenderer>();
    m_NewFeature.GetComponent<SpriteRenderer>().flipY = true;
    m_NewFeature.GetComponent<SpriteRenderer>().sortingOrder = 1860;
    m_NewFeature.GetComponent<SpriteRenderer>().sprite = Resources.Load(
      "Sprites/menu/menu_newfeature_button", typeof(Sprite)) as Sprite;
    m_NewFeature.transform.SetParent(m_Plate.transform, false);

    // Only z survives from the badge position read here, because x and y are overwritten for the
    // new-feature sprite.
    scale = m_NewBadge.transform.localPosition;
    scale.x = iCenterX + 120;
    scale.y = iCenterY + 344 + 86;
    m_NewFeature.transform.localPosition = scale;


    // The buttons stack downward from this start: play at iCenterY + 130, log book at +230, x-ray
    // shop at +310 and the lab button at +390.
    int iYPos = iCenterY + 14;
    iYPos += 116;
    MenuItemBaseData MID_START = new MenuItemBaseData((int)eItemID.IID_START, "menu/menu_tallbutton_l", WhiteOpaque, false, iCenterX, iYPos, 0, 0, 34, 1850);


    iYPos += 100;
    MenuItemBaseData MID_LOGBOOK = new MenuItemBaseData((int)eItemID.IID_LOG_BOOK, "menu/menu_button_l", WhiteOpaque, false, iCenterX, iYPos, 0, 0, 35, 1850);

    // metermaid button
    MenuItemBaseData MID_MORE_APPS = new MenuItemBaseData((int)eItemID.IID_MORE_APPS, "menu/menu_mainmenu_metermaid", WhiteOpaque, false,
    74, 79, 0, 0, 32, 1850);

    iYPos += 80;
    MenuItemBaseData MID_XRAY_SHOP = new MenuItemBaseData((int)eItemID.IID_XRAY_SHOP, "menu/menu_xrayshopbutton_small", WhiteOpaque, false, iCenterX, iYPos, 0, 0, 36, 1850);

    iYPos += 80;
    MenuItemBaseData MID_SIM_MODE = new MenuItemBaseData((int)eItemID.IID_SIM_MODE, "menu/mainmenu_randlab_button", WhiteOpaque, false, iCenterX, iYPos, 0, 0, 154, 1850);

    // Placed 40 units in from the right edge, at y 40.
    MenuItemBaseData MID_OPTIONS = new MenuItemBaseData((int)eItemID.IID_OPTIONS, "menu/menu_info_button", WhiteOpaque, false,
    GameMaster.s_Instance.GetViewWidth() - 40, 40, 0, 0, 33, 1850);

    MenuItemBaseData MID_REVIEW = new MenuItemBaseData((int)eItemID.IID_REVIEW, "menu/menu_mainmenu_reviewprompt", WhiteOpaque, false,
    iCenterX - 252, iCenterY - 90, 0, 0, 38, 1850);

    AddMenuItem(new MenuButtonItem(), MID_SIM_MODE);

    // The cast keeps typed references, so text can be set now and m_pReview can be removed and
    // reinserted later in OnPageEnter.
    m_pStart = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), MID_START);
    m_pStart.SetText(0, 30, GameMaster.s_Instance.m_BigFont, new Color(0, 0, 0, 0.5f), "PLAY GAME");
    m_pStart.SetTextShadow(0, 2, new Color(1, 1, 1, 0.5f));

    m_pLogBook = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), MID_LOGBOOK);
    m_pLogBook.SetText(0, 16, GameMaster.s_Instance.m_BigFont, s_BlackHalfOpaque, "LOG BOOK");
    m_pLogBook.SetTextShadow(0, 2, s_WhiteHalfOpaque);


    AddMenuItem(new MenuButtonItem(), MID_XRAY_SHOP);
    AddMenuItem(new MenuButtonItem(), MID_MORE_APPS);
    AddMenuItem(new MenuButtonItem(), MID_OPTIONS);
    m_pReview = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), MID_REVIEW);

    // The page is built hidden.
    m_Plate.SetActive(false);
    return true;
  }

  public override void OnTouchEnd(int buttonID)
  {
    // IID_START, IID_OPTIONS, IID_XRAY_SHOP, IID_LOG_BOOK and IID_MORE_APPS open overlays over
    // this page. IID_SIM_MODE replaces the page and starts a session. IDs with no case, including
    // IID_BG, are ignored.
    switch (buttonID)
    {
      case (int)eItemID.IID_START:
        {
          m_Manager.SetOverlayPage(MissionSelectMenu.s_Instance);
        }
        break;

      case (int)eItemID.IID_OPTIONS:
        {
          m_Manager.SetOverlayPage(OptionsMenu.GetInstance());
        }
        break;

      case (int)eItemID.IID_XRAY_SHOP:
        {
          m_Manager.SetOverlayPage(XRayShopMenu.s_Instance);
        }
        break;

      case (int)eItemID.IID_LOG_BOOK:
        {
          m_Manager.SetOverlayPage(LogBookMenu.s_Instance);
        }
        break;

      case (int)eItemID.IID_LEADERBOARD:
        {
        }
        break;

      case (int)eItemID.IID_REVIEW:
        {
          // The push is recorded before the store page opens. That is the counter the entry prompt
          // checks.
          Settings.s_Instance.SetReviewButtonPushed();
          Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.android.airportscanner");
        }
        break;

      case (int)eItemID.IID_MORE_APPS:
        {
          m_Manager.SetOverlayPage(MMCAd.s_Instance);
        }
        break;

      case (int)eItemID.IID_SIM_MODE:
        {
          m_Manager.SetPage(LabFront.s_Instance, true);
          GameMaster.s_Instance.SessionStarted();
        }
        break;

      default:
        break;
    }
  }

  public override void OnTick(float fTimeStep)
  {
    // The sunshine turns at 0.5 radians per second, about 28.6 degrees per second, so one full
    // turn takes about 12.6 seconds. Wrapping at 2π keeps the angle small.
    m_SunShineAngle += fTimeStep * 0.5f;
    if (m_SunShineAngle > 2.0f * Mathf.PI)
    {
      m_SunShineAngle -= 2.0f * Mathf.PI;
    }

    Vector3 rotation = m_SunShine.transform.localEulerAngles;
    rotation.z = Mathf.Rad2Deg * m_SunShineAngle;
    m_SunShine.transform.localEulerAngles = rotation;

    // toys button blink effect
    m_fBlinkTimer += fTimeStep;
    // The pulse runs only while the sim level is 0. For the first 5 seconds after entry, the x and
    // y scale swings between 0.95 and 1.05 once per second, then it holds at 1.
    if (GameMaster.s_Instance.GetSimLevel() == 0)
    {
      float f = 1.0f;
      if (m_fBlinkTimer < 5.0F)
      {
        f = f + 0.05f * Mathf.Sin(m_fBlinkTimer * Mathf.PI * 2);
      }
      rotation.x = f;
      rotation.y = f;
      // The vector read from the sunshine's rotation is reused here, and only x and y are
      // overwritten before it is applied as the scale.
      m_NewFeature.transform.localScale = rotation;
    }

    m_NewBadge.SetActive(XRayShopMenu.GetCanBuySomething());

    // The base tick runs after this page's own animation.
    base.OnTick(fTimeStep);
  }

}
