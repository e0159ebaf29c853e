/*
 * Builds and runs a share popup with two parts: a daily-report section that posts a link through
 * the Facebook SDK, and a bag-of-the-day section that switches to a full-screen poster,
 * screenshots it and uploads the image as a photo. OnInit creates every sprite, text and button
 * once. OnPageEnter resets which buttons are shown and lays out the current bag each time the page
 * opens. Pressing upload sets m_UploadImageState, and OnTick then requests the screenshot, polls
 * for it, restores the normal view and starts the upload, logging in first if needed. SDK
 * callbacks finish each share through DidShareFB, which marks it done, pays 1000 bucks and saves.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ShareMenu : MenuPage
{
  /// <summary>
  /// Button IDs given to MenuItemBaseData in OnInit and switched on in OnTouchEnd; IID_QUIT is the
  /// ID of the continue button.
  /// </summary>
  enum eItemID
  {
    IID_QUIT,
    IID_SHARE,
    IID_BAG_OF_THE_DAY,
    IID_FB_UPLOAD,
    IID_FB_CANCEL
  };

  /// <summary>
  /// Single instance, created lazily by GetInstance.
  /// </summary>
  static public ShareMenu s_Instance = null;

  /// <summary>
  /// Header, footer and body sprites form the popup frame; OnInit stretches the body to fill the
  /// gap between the other two.
  /// </summary>
  private GameObject  m_Header;
  private GameObject  m_Footer;
  private GameObject  m_Body;

  private GameObject  m_Title;
  private GameObject  m_Heading;
  private GameObject  m_Heading2;
  private GameObject  m_Message;
  private GameObject  m_Divider;
  private GameObject  m_Divider2;

  /// <summary>
  /// Root of the full-screen poster layer; it and its children stay inactive except while the
  /// bag-of-the-day view is open.
  /// </summary>
  private GameObject  m_BagOfTheDay;
  private GameObject  m_BagOfTheDayPlate;
  private GameObject  m_BagOfTheDayCircle;
  private GameObject  m_BagOfTheDayCircle2;
  private GameObject  m_BagOfTheDayCircle3;
  private GameObject  m_BagOfTheDayCircle4;
  private GameObject  m_BagOfTheDayCaption;
  /// <summary>
  /// Parent for the bag drawn by RenderInMenu. It hangs off m_Plate rather than m_BagOfTheDay, so
  /// it stays visible in both views and is only moved and rescaled between them.
  /// </summary>
  private GameObject  m_Bag;
  /// <summary>
  /// Dark band behind the upload and cancel buttons; its renderer is switched off before OnTick
  /// requests the screenshot.
  /// </summary>
  private GameObject  m_UploadButtonFadePlate;

  /// <summary>
  /// All five buttons are created once in OnInit. The page shows either the continue and two share
  /// buttons or the upload and cancel pair, swapped with RemoveItem and InsertItem.
  /// </summary>
  private MenuButtonItem     m_pShareButton1;
  private MenuButtonItem     m_pShareButton2;
  private MenuButtonItem     m_pContinueButton;
  private MenuButtonItem     m_pFBUploadButton;
  private MenuButtonItem     m_pFBCancelUploadButton;

  /// <summary>
  /// Whether each share has already paid out; OnPageEnter and DidShareFB disable the matching share
  /// button from these.
  /// </summary>
  private bool  m_bDailyReportShared;
  /// <summary>
  /// True from the tick that requests a screenshot until that screenshot is reported taken or the
  /// upload view is closed.
  /// </summary>
  bool  m_bScreenShot;
  private bool  m_bBagOfTheDayShared;

  private int  m_UploadImageState; //  0 == idle, 1 == take screen shot, 2 and up == waiting for screen shot to finish (gives up after 300)

  /// <summary>
  /// Creates the instance on first call and starts the Facebook SDK at that point. If the SDK is
  /// already initialized it calls ActivateApp right away; otherwise it calls FB.Init with this
  /// instance's callbacks. Later calls return the same object and do not touch the SDK.
  /// </summary>
  static public ShareMenu GetInstance()
  {
    if ( s_Instance == null )
    {
      s_Instance = new ShareMenu();
      if (FB.IsInitialized)
      {
        FB.ActivateApp();
      }
      else
      {
        //Handle FB.Init
        FB.Init(s_Instance.FBInitCallback, s_Instance.FBOnHideUnity);
      }
    }
    return s_Instance;
  }

  public override bool  OnInit()
  {
    // Every element below is placed as an offset from the view center (x, y), truncated to whole
    // numbers.
    Vector2  vCenter  = GameMaster.s_Instance.GetViewCenter();
    int  x  = (int)vCenter.x;
    int  y  = (int)vCenter.y;

    Vector3  v  = new Vector3();

    //  Create the fade plate
    m_FadePlate  = new GameObject( "FadePlate" );
    // A 1x1 white sprite scaled to the view size and tinted half-transparent black covers the
    // whole view behind the popup; SetFade later changes only its alpha.
    m_FadePlate.transform.SetParent( m_Manager.GetMenuParent().transform, false );
    v.x  = (float)x;
    v.y  = (float)y;
    m_FadePlate.transform.localPosition  =  v;
    v.x  = GameMaster.s_Instance.GetViewWidth();
    v.y  = GameMaster.s_Instance.GetViewHeight();
    m_FadePlate.transform.localScale  =  v;
    m_FadePlate.AddComponent< SpriteRenderer >();
    // Sprite comes from GameMaster's shared generic boxes. Order 3000 is the lowest used by the
    // popup, so within the same sorting layer the frame and buttons draw over it.
    m_FadePlate.GetComponent<SpriteRenderer>().sprite  =  GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.WHITE_1X1 ];
    m_FadePlate.GetComponent<SpriteRenderer>().flipY  =  true;
    m_FadePlate.GetComponent<SpriteRenderer>().sortingOrder  =  3000;
    m_FadePlate.GetComponent<SpriteRenderer>().color  =  new Color( 0.0f, 0.0f, 0.0f, 0.5f );

    //  Create the menu root
    m_Plate  = new GameObject( "ShareMenu" );
    // The root carries its own Canvas with overrideSorting, so its UI Text children sort at 3090
    // rather than inheriting a parent canvas order.
    m_Plate.AddComponent< Canvas >();
    m_Plate.transform.SetParent( m_Manager.GetMenuParent().transform, false );
    m_Plate.GetComponent< Canvas >().overrideSorting  =  true;
    m_Plate.GetComponent< Canvas >().sortingOrder  =  3090;

    m_Header  = new GameObject( "Header" );
    m_Header.AddComponent< SpriteRenderer >();
    m_Header.GetComponent< SpriteRenderer >().flipY  =  true;
    m_Header.GetComponent<Renderer>().sortingOrder  =  3010;
    m_Header.GetComponent< SpriteRenderer >().sprite  =  (Resources.Load( "Sprites/menu/menu_largepopup_t", typeof( Sprite ) ) as Sprite);
    m_Header.transform.SetParent( m_Plate.transform, false );
    v  =  m_Header.transform.localPosition;
    v.x  =  (float)x;
    // Header center is set half its sprite height past y - 456, so its edge sits exactly at y -
    // 456 whatever the sprite size.
    v.y  =  (float)y - 456 + m_Header.GetComponent< SpriteRenderer >().sprite.rect.height * 0.5f;
    m_Header.transform.localPosition  =  v;

    m_Footer  = new GameObject( "Footer" );
    m_Footer.AddComponent< SpriteRenderer >();
    m_Footer.GetComponent< SpriteRenderer >().flipY  =  true;
    m_Footer.GetComponent<Renderer>().sortingOrder  =  3010;
    m_Footer.GetComponent< SpriteRenderer >().sprite  =  (Resources.Load( "Sprites/menu/menu_largepopup_b", typeof( Sprite ) ) as Sprite);
    m_Footer.transform.SetParent( m_Plate.transform, false );
    v  =  m_Footer.transform.localPosition;
    v.x  =  (float)x;
    // The same trick pins the footer's edge at y + 344 (376 - 32), regardless of the footer
    // sprite's height.
    v.y  =  (float)y + 376 - 32 + m_Footer.GetComponent< SpriteRenderer >().sprite.rect.height * 0.5f;
    m_Footer.transform.localPosition  =  v;

    m_Body  = new GameObject( "Body" );
    m_Body.AddComponent< SpriteRenderer >();
    m_Body.GetComponent< SpriteRenderer >().flipY  =  true;
    m_Body.GetComponent<Renderer>().sortingOrder  =  3010;
    m_Body.GetComponent< SpriteRenderer >().sprite  =  (Resources.Load( "Sprites/menu/menu_largepopup_m", typeof( Sprite ) ) as Sprite);
    m_Body.transform.SetParent( m_Plate.transform, false );
    v  =  m_Body.transform.localPosition;
    v.x  =  x;
    // Body center is the midpoint between the footer's inner edge (footer center minus half its
    // height) and the header's inner edge (header center plus half its height).
    v.y  =  (m_Footer.transform.localPosition.y - m_Footer.GetComponent< SpriteRenderer >().sprite.rect.height * 0.5f + m_Header.transform.localPosition.y + m_Header.GetComponent< SpriteRenderer >().sprite.rect.height * 0.5f) * 0.5f;
    m_Body.transform.localPosition  =  v;
    v.x  =  1.0f;
    // Y scale stretches the body sprite to span that gap exactly. For example, a 100-high header
    // puts its inner edge at y - 356 and the footer's is at y + 344, so the gap is 700 and a
    // 10-high body sprite gets scale 70.
    v.y  =  (m_Footer.transform.localPosition.y - m_Footer.GetComponent< SpriteRenderer >().sprite.rect.height * 0.5f - (m_Header.transform.localPosition.y + m_Header.GetComponent< SpriteRenderer >().sprite.rect.height * 0.5f)) / m_Body.GetComponent< SpriteRenderer >().sprite.rect.height;
    m_Body.transform.localScale  =  v;

    m_Title  =  new GameObject( "Title" );
    m_Title.AddComponent< UnityEngine.UI.Text >();
    m_Title.GetComponent< UnityEngine.UI.Text >().font  =  GameMaster.s_Instance.m_BigFont;
    m_Title.GetComponent< UnityEngine.UI.Text >().horizontalOverflow  =  HorizontalWrapMode.Overflow;
    m_Title.GetComponent< UnityEngine.UI.Text >().fontSize  =  40;
    m_Title.GetComponent< UnityEngine.UI.Text >().alignment  =  TextAnchor.UpperCenter;
    // The pivot moves to the top (y = 1), so localPosition gives the top of the text. The -1 y
    // scale set below flips the text to match the flipY sprites; later text objects repeat this
    // pattern.
    Vector3  vPos  =  m_Title.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot;
    vPos.y  =  1.0f;
    m_Title.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot  =  vPos;
    m_Title.transform.SetParent( m_Plate.transform, false );
    v  =  m_Title.transform.localPosition;
    v.x  =  (float)x;
    v.y  =  (float)y - 456 + 14;
    m_Title.transform.localPosition  =  v;
    float  fScale  =  1.0f;
    v.z  =  fScale;
    v.x  =  fScale;    v.y  =  -1.0f;
    m_Title.transform.localScale  =  v;
    m_Title.GetComponent< UnityEngine.UI.Text >().text  =  "SHARE";

    m_Heading  =  new GameObject( "Heading" );
    m_Heading.AddComponent< UnityEngine.UI.Text >();
    m_Heading.GetComponent< UnityEngine.UI.Text >().font  =  GameMaster.s_Instance.m_BigFont;
    m_Heading.GetComponent< UnityEngine.UI.Text >().horizontalOverflow  =  HorizontalWrapMode.Overflow;
    m_Heading.GetComponent< UnityEngine.UI.Text >().fontSize  =  40;
    m_Heading.GetComponent< UnityEngine.UI.Text >().alignment  =  TextAnchor.UpperCenter;
    m_Heading.GetComponent< UnityEngine.UI.Text >().color  =  s_Black;
    vPos  =  m_Heading.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot;
    vPos.y  =  1.0f;
    m_Heading.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot  =  vPos;
    m_Heading.transform.SetParent( m_Plate.transform, false );
    v  =  m_Heading.transform.localPosition;
    v.x  =  (float)x;
    v.y  =  (float)y - 380;
    m_Heading.transform.localPosition  =  v;
    v.z  =  fScale;
    v.x  =  fScale;    v.y  =  -1.0f;
    m_Heading.transform.localScale  =  v;
    m_Heading.GetComponent< UnityEngine.UI.Text >().text  =  "DAILY REPORT:";

    m_Heading2  =  new GameObject( "Heading2" );
    m_Heading2.AddComponent< UnityEngine.UI.Text >();
    m_Heading2.GetComponent< UnityEngine.UI.Text >().font  =  GameMaster.s_Instance.m_BigFont;
    m_Heading2.GetComponent< UnityEngine.UI.Text >().horizontalOverflow  =  HorizontalWrapMode.Overflow;
    m_Heading2.GetComponent< UnityEngine.UI.Text >().fontSize  =  40;
    m_Heading2.GetComponent< UnityEngine.UI.Text >().alignment  =  TextAnchor.UpperCenter;
    m_Heading2.GetComponent< UnityEngine.UI.Text >().color  =  s_Black;
    vPos  =  m_Heading2.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot;
    vPos.y  =  1.0f;
    m_Heading2.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot  =  vPos;
    m_Heading2.transform.SetParent( m_Plate.transform, false );
    v  =  m_Heading2.transform.localPosition;
    v.x  =  (float)x;
    v.y  =  (float)y - 100;
    m_Heading2.transform.localPosition  =  v;
    v.z  =  fScale;
    v.x  =  fScale;    v.y  =  -1.0f;
    m_Heading2.transform.localScale  =  v;
    m_Heading2.GetComponent< UnityEngine.UI.Text >().text  =  "BAG OF THE DAY:";


    m_Message  =  new GameObject( "Message" );
    m_Message.AddComponent< UnityEngine.UI.Text >();
    m_Message.GetComponent< UnityEngine.UI.Text >().font  =  GameMaster.s_Instance.m_SmallFont;
    m_Message.GetComponent< UnityEngine.UI.Text >().horizontalOverflow  =  HorizontalWrapMode.Overflow;
    m_Message.GetComponent< UnityEngine.UI.Text >().verticalOverflow  =  VerticalWrapMode.Overflow;
    m_Message.GetComponent< UnityEngine.UI.Text >().fontSize  =  28;
    m_Message.GetComponent< UnityEngine.UI.Text >().supportRichText = true;
    m_Message.GetComponent< UnityEngine.UI.Text >().color  =  s_Black;
    m_Message.GetComponent< UnityEngine.UI.Text >().alignment  =  TextAnchor.UpperCenter;
    vPos  =  m_Message.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot;
    vPos.y  =  1.0f;
    m_Message.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot  =  vPos;
    // Horizontal overflow is on, so the 400 width does not wrap lines: breaks come from the text
    // itself, and vertical overflow lets extra lines spill past the rect.
    m_Message.GetComponent< UnityEngine.UI.Text >().rectTransform.SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, 400.0f );
    m_Message.transform.SetParent( m_Plate.transform, false );
    v  =  m_Message.transform.localPosition;
    v.x  =  (float)x;
    v.y  =  (float)y - 330;
    m_Message.transform.localPosition  =  v;
    v.z  =  fScale;
    v.x  =  fScale;    v.y  =  -1.0f;
    m_Message.transform.localScale  =  v;
    // Shown until SetDailyReport replaces it; ShareDailyReport posts whatever this text holds when
    // it runs.
    m_Message.GetComponent< UnityEngine.UI.Text >().text  =  string.Format( "Invaded 43 peoples privacy at\nwork today. Excellent!" );

    m_Divider  = new GameObject( "Divider" );
    m_Divider.AddComponent< SpriteRenderer >();
    m_Divider.GetComponent< SpriteRenderer >().flipY  =  true;
    m_Divider.GetComponent<Renderer>().sortingOrder  =  3011;
    m_Divider.GetComponent< SpriteRenderer >().sprite  =  (Resources.Load( "Sprites/menu/menu_divider", typeof( Sprite ) ) as Sprite);
    m_Divider.transform.SetParent( m_Plate.transform, false );
    v  =  m_Divider.transform.localPosition;
    v.x  =  (float)x;
    // Dividers at y - 110 and y + 250 separate the daily-report heading, message and button, the
    // bag section, and the continue button at y + 304.
    v.y  =  (float)y - 110;
    m_Divider.transform.localPosition  =  v;

    m_Divider2  = new GameObject( "Divider2" );
    m_Divider2.AddComponent< SpriteRenderer >();
    m_Divider2.GetComponent< SpriteRenderer >().flipY  =  true;
    m_Divider2.GetComponent<Renderer>().sortingOrder  =  3011;
    m_Divider2.GetComponent< SpriteRenderer >().sprite  =  (Resources.Load( "Sprites/menu/menu_divider", typeof( Sprite ) ) as Sprite);
    m_Divider2.transform.SetParent( m_Plate.transform, false );
    v  =  m_Divider2.transform.localPosition;
    v.x  =  (float)x;
    v.y  =  (float)y + 250;
    m_Divider2.transform.localPosition  =  v;

    // The poster layer and the bag holder both sit at the plate origin; the poster's children
    // carry the actual positions.
    m_BagOfTheDay  = new GameObject( "BagOfTheDay" );
    m_BagOfTheDay.transform.SetParent( m_Plate.transform, false );

    m_Bag  = new GameObject( "Bag" );
    m_Bag.transform.SetParent( m_Plate.transform, false );

    m_BagOfTheDayPlate  = new GameObject( "BagOfTheDayPlate" );
    m_BagOfTheDayPlate.transform.SetParent( m_BagOfTheDay.transform, false );
    // This opaque full-view plate draws at 8000, above the popup's 3000-range orders, so while the
    // layer is active the popup is hidden behind the poster.
    v.x  =  (float)x;
    v.y  =  (float)y;
    m_BagOfTheDayPlate.transform.localPosition  =  v;
    v.x  =  GameMaster.s_Instance.GetViewWidth();
    v.y  =  GameMaster.s_Instance.GetViewHeight();
    m_BagOfTheDayPlate.transform.localScale  =  v;
    m_BagOfTheDayPlate.AddComponent< SpriteRenderer >();
    m_BagOfTheDayPlate.GetComponent<SpriteRenderer>().sprite  =  GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.WHITE_1X1 ];
    m_BagOfTheDayPlate.GetComponent<SpriteRenderer>().flipY  =  true;
    m_BagOfTheDayPlate.GetComponent<SpriteRenderer>().sortingOrder  =  8000;
    m_BagOfTheDayPlate.GetComponent<SpriteRenderer>().color  =  new Color( 0.12549019F, 0.12549019F, 0.61960787F, 1.0f );

    // Four copies of one corner sprite are placed at ±154 from the center and mirrored with
    // flipX/flipY, so each faces a different quadrant.
    m_BagOfTheDayCircle  = new GameObject( "BagOfTheDayCircle" );
    m_BagOfTheDayCircle.AddComponent< SpriteRenderer >();
    m_BagOfTheDayCircle.GetComponent< SpriteRenderer >().flipY  =  true;
    m_BagOfTheDayCircle.GetComponent<Renderer>().sortingOrder  =  8011;
    m_BagOfTheDayCircle.GetComponent< SpriteRenderer >().sprite  =  ( Resources.Load( "Sprites/menu/menu_bagofthedaycircle", typeof( Sprite ) ) as Sprite );
    m_BagOfTheDayCircle.transform.SetParent( m_BagOfTheDay.transform, false );
    v.x  =  x + 154.0f;    v.y  =  y - 154.0f;
    m_BagOfTheDayCircle.transform.localPosition  =  v;

    m_BagOfTheDayCircle2  = new GameObject( "BagOfTheDayCircle2" );
    m_BagOfTheDayCircle2.AddComponent< SpriteRenderer >();
    m_BagOfTheDayCircle2.GetComponent< SpriteRenderer >().flipY  =  true;
    m_BagOfTheDayCircle2.GetComponent< SpriteRenderer >().flipX  =  true;
    m_BagOfTheDayCircle2.GetComponent<Renderer>().sortingOrder  =  8011;
    m_BagOfTheDayCircle2.GetComponent< SpriteRenderer >().sprite  =  ( Resources.Load( "Sprites/menu/menu_bagofthedaycircle", typeof( Sprite ) ) as Sprite );
    m_BagOfTheDayCircle2.transform.SetParent( m_BagOfTheDay.transform, false );
    v.x  =  x - 154.0f;    v.y  =  y - 154.0f;
    m_BagOfTheDayCircle2.transform.localPosition  =  v;

    m_BagOfTheDayCircle3  = new GameObject( "BagOfTheDayCircle3" );
    m_BagOfTheDayCircle3.AddComponent< SpriteRenderer >();
    m_BagOfTheDayCircle3.GetComponent<Renderer>().sortingOrder  =  8011;
    m_BagOfTheDayCircle3.GetComponent< SpriteRenderer >().sprite  =  ( Resources.Load( "Sprites/menu/menu_bagofthedaycircle", typeof( Sprite ) ) as Sprite );
    m_BagOfTheDayCircle3.transform.SetParent( m_BagOfTheDay.transform, false );
    v.x  =  x + 154.0f;    v.y  =  y + 154.0f;
    m_BagOfTheDayCircle3.transform.localPosition  =  v;

    m_BagOfTheDayCircle4  = new GameObject( "BagOfTheDayCircle4" );
    m_BagOfTheDayCircle4.AddComponent< SpriteRenderer >();
    m_BagOfTheDayCircle4.GetComponent< SpriteRenderer >().flipX  =  true;
    m_BagOfTheDayCircle4.GetComponent<Renderer>().sortingOrder  =  8011;
    m_BagOfTheDayCircle4.GetComponent< SpriteRenderer >().sprite  =  ( Resources.Load( "Sprites/menu/menu_bagofthedaycircle", typeof( Sprite ) ) as Sprite );
    m_BagOfTheDayCircle4.transform.SetParent( m_BagOfTheDay.transform, false );
    v.x  =  x - 154.0f;    v.y  =  y + 154.0f;
    m_BagOfTheDayCircle4.transform.localPosition  =  v;

    m_BagOfTheDayCaption  = new GameObject( "Caption" );
    m_BagOfTheDayCaption.AddComponent< Canvas >();
    m_BagOfTheDayCaption.GetComponent< Canvas >().overrideSorting  =  true;
    m_BagOfTheDayCaption.GetComponent< Canvas >().sortingOrder  =  8050;
    m_BagOfTheDayCaption.AddComponent< UnityEngine.UI.Text >();
    m_BagOfTheDayCaption.GetComponent< UnityEngine.UI.Text >().font  =  GameMaster.s_Instance.m_SmallFont;
    m_BagOfTheDayCaption.GetComponent< UnityEngine.UI.Text >().horizontalOverflow  =  HorizontalWrapMode.Overflow;
    m_BagOfTheDayCaption.GetComponent< UnityEngine.UI.Text >().verticalOverflow  =  VerticalWrapMode.Overflow;
    m_BagOfTheDayCaption.GetComponent< UnityEngine.UI.Text >().fontSize  =  28;
    m_BagOfTheDayCaption.GetComponent< UnityEngine.UI.Text >().supportRichText = true;
    // Caption text reuses the poster plate's colour, as the Url text does; its own Canvas gives it
    // sorting order 8050.
    m_BagOfTheDayCaption.GetComponent< UnityEngine.UI.Text >().color  =  m_BagOfTheDayPlate.GetComponent< SpriteRenderer >().color;
    m_BagOfTheDayCaption.GetComponent< UnityEngine.UI.Text >().alignment  =  TextAnchor.UpperCenter;
    vPos  =  m_BagOfTheDayCaption.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot;
    vPos.y  =  1.0f;
    m_BagOfTheDayCaption.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot  =  vPos;
    m_BagOfTheDayCaption.GetComponent< UnityEngine.UI.Text >().rectTransform.SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, 400.0f );
    m_BagOfTheDayCaption.transform.SetParent( m_BagOfTheDay.transform, false );
    v  =  m_BagOfTheDayCaption.transform.localPosition;
    v.x  =  x;
    v.y  =  y - 270;
    m_BagOfTheDayCaption.transform.localPosition  =  v;
    v.z  =  fScale;
    v.x  =  fScale;    v.y  =  -1.0f;
    m_BagOfTheDayCaption.transform.localScale  =  v;
    m_BagOfTheDayCaption.GetComponent< Canvas >().overrideSorting  =  true;

    GameObject  pGameObject  =  new GameObject( "Agent1" );
    pGameObject.AddComponent< SpriteRenderer >();
    pGameObject.GetComponent<SpriteRenderer>().flipY  =  true;
    pGameObject.GetComponent<Renderer>().sortingOrder  =  8011;
    pGameObject.GetComponent< SpriteRenderer >().sprite  =  ( Resources.Load( "Sprites/agents/default/Agent_grab", typeof( Sprite ) ) as Sprite );
    pGameObject.transform.SetParent( m_BagOfTheDay.transform, false );
    // Both agents are placed from the view edges, not the center. Agent1 sits half its width from
    // x = 0, and Agent2 half its width short of the view width. Each sits half its height short of
    // the view height, so each sprite touches two view edges.
    v.x  =  pGameObject.GetComponent< SpriteRenderer >().sprite.rect.width * 0.5f;
    v.y  =  GameMaster.s_Instance.GetViewHeight() - pGameObject.GetComponent< SpriteRenderer >().sprite.rect.height * 0.5f;
    pGameObject.transform.localPosition  =  v;

    pGameObject  =  new GameObject( "Agent2" );
    pGameObject.AddComponent< SpriteRenderer >();
    pGameObject.GetComponent<SpriteRenderer>().flipY  =  true;
    pGameObject.GetComponent<Renderer>().sortingOrder  =  8011;
    pGameObject.GetComponent< SpriteRenderer >().sprite  =  ( Resources.Load( "Sprites/agents/default/Agent_point", typeof( Sprite ) ) as Sprite );
    pGameObject.transform.SetParent( m_BagOfTheDay.transform, false );
    v.x  =  GameMaster.s_Instance.GetViewWidth() - pGameObject.GetComponent< SpriteRenderer >().sprite.rect.width * 0.5f;
    v.y  =  GameMaster.s_Instance.GetViewHeight() - pGameObject.GetComponent< SpriteRenderer >().sprite.rect.height * 0.5f;
    pGameObject.transform.localPosition  =  v;

    pGameObject  =  new GameObject( "Slogan" );
    pGameObject.AddComponent< SpriteRenderer >();
    pGameObject.GetComponent<SpriteRenderer>().flipY  =  true;
    pGameObject.GetComponent<Renderer>().sortingOrder  =  8011;
    pGameObject.GetComponent< SpriteRenderer >().sprite  =  ( Resources.Load( "Sprites/menu/menu_bagofthedaytext", typeof( Sprite ) ) as Sprite );
    pGameObject.transform.SetParent( m_BagOfTheDay.transform, false );
    v.x  =  x;
    v.y  =  y + 320;
    pGameObject.transform.localPosition  =  v;

    pGameObject  =  new GameObject( "Title" );
    pGameObject.AddComponent< SpriteRenderer >();
    pGameObject.GetComponent<SpriteRenderer>().flipY  =  true;
    pGameObject.GetComponent<Renderer>().sortingOrder  =  8013;
    pGameObject.GetComponent< SpriteRenderer >().sprite  =  ( Resources.Load( "Sprites/menu/menu_mainmenu_title", typeof( Sprite ) ) as Sprite );
    pGameObject.transform.SetParent( m_BagOfTheDay.transform, false );
    v.x  =  x;
    v.y  =  y - 340;
    pGameObject.transform.localPosition  =  v;

    pGameObject  =  new GameObject( "CaptionPlate" );
    pGameObject.AddComponent< SpriteRenderer >();
    pGameObject.GetComponent<SpriteRenderer>().flipY  =  true;
    pGameObject.GetComponent<Renderer>().sortingOrder  =  8012;
    pGameObject.GetComponent< SpriteRenderer >().sprite  =  ( Resources.Load( "Sprites/menu/menu_bagofthedaycaption", typeof( Sprite ) ) as Sprite );
    pGameObject.transform.SetParent( m_BagOfTheDay.transform, false );
    v.x  =  x;
    v.y  =  y - 240;
    pGameObject.transform.localPosition  =  v;

    pGameObject  =  new GameObject( "UrlPlage" );
    pGameObject.AddComponent< SpriteRenderer >();
    pGameObject.GetComponent<SpriteRenderer>().flipY  =  true;
    pGameObject.GetComponent<Renderer>().sortingOrder  =  8015;
    pGameObject.GetComponent< SpriteRenderer >().sprite  =  GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.WHITE_1X1 ];
    pGameObject.GetComponent< SpriteRenderer >().color  =  s_White;
    pGameObject.transform.SetParent( m_BagOfTheDay.transform, false );
    v.x  =  x;
    // White 40-high strip whose edge lies on the view-height line (center at height - 20), under
    // the Url text at height - 39.
    v.y  =  GameMaster.s_Instance.GetViewHeight() - 20;
    pGameObject.transform.localPosition  =  v;
    v.x  =  GameMaster.s_Instance.GetViewWidth();
    v.y  =  40.0f;
    pGameObject.transform.localScale  =  v;

    pGameObject  =  new GameObject( "UploadButtonsFadePlate" );
    pGameObject.AddComponent< SpriteRenderer >();
    pGameObject.GetComponent<SpriteRenderer>().flipY  =  true;
    pGameObject.GetComponent<Renderer>().sortingOrder  =  8025;
    pGameObject.GetComponent< SpriteRenderer >().sprite  =  GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.WHITE_1X1 ];
    pGameObject.GetComponent< SpriteRenderer >().color  =  s_BlackHalfOpaque;
    pGameObject.transform.SetParent( m_BagOfTheDay.transform, false );
    v.x  =  x;
    // A 128-high band centered at height - 64, the same y as the upload and cancel buttons, so it
    // backs them; it is kept in m_UploadButtonFadePlate for toggling.
    v.y  =  GameMaster.s_Instance.GetViewHeight() - 64;
    pGameObject.transform.localPosition  =  v;
    v.x  =  GameMaster.s_Instance.GetViewWidth();
    v.y  =  128.0f;
    pGameObject.transform.localScale  =  v;
    m_UploadButtonFadePlate  =  pGameObject;

    pGameObject  =  new GameObject( "Url" );
    pGameObject.AddComponent< Canvas >();
    pGameObject.GetComponent< Canvas >().overrideSorting  =  true;
    pGameObject.GetComponent< Canvas >().sortingOrder  =  8050;
    pGameObject.AddComponent< UnityEngine.UI.Text >();
    pGameObject.GetComponent< UnityEngine.UI.Text >().font  =  GameMaster.s_Instance.m_SmallFont;
    pGameObject.GetComponent< UnityEngine.UI.Text >().horizontalOverflow  =  HorizontalWrapMode.Overflow;
    pGameObject.GetComponent< UnityEngine.UI.Text >().verticalOverflow  =  VerticalWrapMode.Overflow;
    pGameObject.GetComponent< UnityEngine.UI.Text >().fontSize  =  28;
    pGameObject.GetComponent< UnityEngine.UI.Text >().supportRichText = true;
    pGameObject.GetComponent< UnityEngine.UI.Text >().color  =  m_BagOfTheDayPlate.GetComponent< SpriteRenderer >().color;
    pGameObject.GetComponent< UnityEngine.UI.Text >().alignment  =  TextAnchor.UpperCenter;
    vPos  =  pGameObject.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot;
    vPos.y  =  1.0f;
    pGameObject.GetComponent< UnityEngine.UI.Text >().rectTransform.pivot  =  vPos;
    pGameObject.transform.SetParent( m_BagOfTheDay.transform, false );
    v  =  pGameObject.transform.localPosition;
    v.x  =  x;
    v.y  =  GameMaster.s_Instance.GetViewHeight() - 39;
    pGameObject.transform.localPosition  =  v;
    v.z  =  fScale;
    v.x  =  fScale;    v.y  =  -1.0f;
    pGameObject.transform.localScale  =  v;
    pGameObject.GetComponent< Canvas >().overrideSorting  =  true;
    pGameObject.GetComponent< UnityEngine.UI.Text >().text  =  "www.gamesite.example";

//  Add the menu buttons
    MenuItemBaseData pItem0  = new MenuItemBaseData(
      (int)eItemID.IID_QUIT,
      "menu/menu_continue_button",
      MenuPage.s_White,
      false,
      x,
      y + 376 - 40 - 32,
      0,
      0,
      0,
      3050
    );

    // Share buttons sit at y - 170 and y + 190, each below its section heading; the continue
    // button above is at y + 304.
    MenuItemBaseData pItem1  = new MenuItemBaseData(
      (int)eItemID.IID_SHARE,
      "menu/menu_sharebutton",
      MenuPage.s_White,
      false,
      x,
      y - 170,
      0,
      0,
      46,
      3050
    );

    MenuItemBaseData pItem2  = new MenuItemBaseData(
      (int)eItemID.IID_BAG_OF_THE_DAY,
      "menu/menu_sharebutton",
      MenuPage.s_White,
      false,
      x,
      y + 190,
      0,
      0,
      47,
      3050
    );

    // Upload and cancel sit 150 either side of center on the bottom band. They carry 8050 where
    // the popup buttons carry 3050, matching the poster layer's 8000-range ordering.
    MenuItemBaseData pItem3  = new MenuItemBaseData(
      (int)eItemID.IID_FB_UPLOAD,
      "menu/menu_fbupload",
      MenuPage.s_White,
      false,
      x - 150,
      GameMaster.s_Instance.GetViewHeight() - 64,
      0,
      0,
      0,
      8050
    );

    MenuItemBaseData pItem4  = new MenuItemBaseData(
      (int)eItemID.IID_FB_CANCEL,
      "menu/menu_fbcancel",
      MenuPage.s_White,
      false,
      x + 150,
      GameMaster.s_Instance.GetViewHeight() - 64,
      0,
      0,
      0,
      8050
    );

    // AddMenuItem's result is cast back to MenuButtonItem, so later code can call SetDisabled and
    // pass the buttons to RemoveItem and InsertItem.
    m_pContinueButton  = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), pItem0 );
    m_pShareButton1  = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), pItem1 );
    m_pShareButton2  = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), pItem2 );
    m_pFBUploadButton  = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), pItem3 );
    m_pFBCancelUploadButton  = (MenuButtonItem)AddMenuItem( new MenuButtonItem(), pItem4 );

    // Everything starts hidden. SetFade activates the fade plate, and m_BagOfTheDay turns on only
    // from the bag-of-the-day button.
    m_Plate.SetActive( false );
    m_FadePlate.SetActive( false );
    m_BagOfTheDay.SetActive( false );
    return  true;
  }

  /// <summary>
  /// Runs when FB.Init completes; only a successful init leads to ActivateApp, and a failure is
  /// just logged.
  /// </summary>
  private void FBInitCallback()
  {
    if (FB.IsInitialized)
    {
      FB.ActivateApp();
    }
    else
    {
      Debug.Log("Failed to Initialize the Facebook SDK");
    }
  }

  /// <summary>
  /// Login callback for the daily-report share. On success it logs the user ID and each granted
  /// permission, then posts the link. A failed or cancelled login only logs, since nothing on the
  /// page changed before the login.
  /// </summary>
  private void FBAuthCallback(ILoginResult result)
  {
    if (FB.IsLoggedIn)
    {
      AccessToken aToken = AccessToken.CurrentAccessToken;
      Debug.Log(aToken.UserId);

      foreach (string perm in aToken.Permissions)
      {
        Debug.Log(perm);
      }

      ShareDailyReport();
    }
    else
    {
      Debug.Log("User cancelled login");
    }
  }

  void  ShareDailyReport()
  {
    // Posts a link with the current daily-report text as its description; the result reaches
    // FBShareDailyReportCallback.
    FB.ShareLink(
      new Uri( "https://www.gamesite.example" ),
      "Airport Scanner",
      m_Message.GetComponent< UnityEngine.UI.Text >().text,
      null,
      FBShareDailyReportCallback
    );
  }

  /// <summary>
  /// Cancellation and errors are only logged, leaving the share button enabled for another try;
  /// success pays out through DidShareFB(0).
  /// </summary>
  private void FBShareDailyReportCallback(IShareResult result)
  {
    if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
    {
      Debug.Log("ShareLink Error: " + result.Error);
    }
    else
    {
      // Print post identifier of the shared content
      Debug.Log("ShareLink success, postId = " + result.PostId);
      DidShareFB( 0 );
    }
  }

  /// <summary>
  /// Login callback for the bag-of-the-day upload started in OnTick. A failed login goes through
  /// CancelFBUpload; m_pShareButton2, disabled when the upload began, stays disabled until
  /// OnPageEnter resets it from m_bBagOfTheDayShared.
  /// </summary>
  private void FBAuthCallback2(ILoginResult result)
  {
    if (FB.IsLoggedIn)
    {
      AccessToken aToken = AccessToken.CurrentAccessToken;
      Debug.Log(aToken.UserId);

      foreach (string perm in aToken.Permissions)
      {
        Debug.Log(perm);
      }

      ShareBagOfTheDay();
    }
    else
    {
      Debug.Log("User cancelled login");
      CancelFBUpload();
    }
  }

  void  ShareBagOfTheDay()
  {
    // Sends the screenshot bytes as a PNG file field named image in a POST to the Graph API
    // me/photos edge. It depends on OnTick having already seen ScreenShotTaken.
    WWWForm  pForm  =  new WWWForm(); 
    pForm.AddBinaryData("image", GameMaster.s_Instance.GetScreenShot(), "BagOfTheDay.png");
    FB.API("me/photos", HttpMethod.POST, FBShareBagOfTheDayCallback, pForm); 
  }

  /// <summary>
  /// On error the view is restored and share button 2 re-enabled so the upload can be tried again;
  /// success pays out through DidShareFB(1).
  /// </summary>
  private void FBShareBagOfTheDayCallback(IGraphResult result)
  {
    if ( result.Cancelled || !String.IsNullOrEmpty( result.Error ) )
    {
      Debug.Log( "Upload Error: " + result.Error );
      CancelFBUpload();
      m_pShareButton2.SetDisabled( false );
    }
    else
    {
      Debug.Log( "Upload success" );

      DidShareFB( 1 );
    }
  }

  /// <summary>
  /// SDK visibility callback: scaled game time stops (timeScale 0) while the SDK hides the game and
  /// runs at normal speed again when the game is shown.
  /// </summary>
  void FBOnHideUnity(bool isGameShown)
  {
    if (!isGameShown)
    {
      Time.timeScale = 0;
    }
    else
    {
      Time.timeScale = 1;
    }
  }

  public override void OnTouchEnd( int buttonID )
  {
    // Dispatches on the button ID from MenuItemBaseData; any other ID does nothing.
    switch ( buttonID )
    {
      case (int)eItemID.IID_QUIT:
      {
        // Continue closes overlay page 0, slides the wallet out and ends the current bag of the
        // day if there is one.
        m_Manager.ClearOverlayPage( 0 );
        GameMaster.s_Instance.GetWallet().WipeOut();
        if ( GameMaster.s_Instance.GetBagOfTheDay() != null )
        {
          GameMaster.s_Instance.GetBagOfTheDay().EndLife();
        }
      }
      break;
     
      case (int)eItemID.IID_SHARE:
      {
        // Without a login, the post waits for FBAuthCallback, which shares only if the login
        // succeeds.
        if ( FB.IsLoggedIn )
        {
          ShareDailyReport();
        }
        else
        {
          List<string>  aPermissions  =  new List<string>();
          aPermissions.Add( "publish_actions" );
          FB.LogInWithPublishPermissions(aPermissions, FBAuthCallback);
        }
      }
      break;
     
      case (int)eItemID.IID_BAG_OF_THE_DAY:
      {
        // Switches to the poster view: popup buttons out, upload and cancel in, the band behind
        // them shown, and the upload state cleared so OnTick stays idle until upload is pressed.
        // The bag is moved to the exact view center at 1.8 scale.
        m_BagOfTheDay.SetActive( true );

        RemoveItem( m_pShareButton1 );
        RemoveItem( m_pShareButton2 );
        RemoveItem( m_pContinueButton );
        InsertItem( m_pFBUploadButton, null, true );
        InsertItem( m_pFBCancelUploadButton, null, true );
        (m_UploadButtonFadePlate.GetComponent< SpriteRenderer >()).enabled  = true;

        m_UploadImageState  =  0;

        Vector3  v  =  m_Bag.transform.localPosition;
        v.x  =  GameMaster.s_Instance.GetViewCenter().x;
        v.y  =  GameMaster.s_Instance.GetViewCenter().y;
        m_Bag.transform.localPosition  =  v;
        v.x=v.y  =  1.8f;
        m_Bag.transform.localScale  =  v;
      }
      break;

      case (int)eItemID.IID_FB_CANCEL:
      {
        // Cancel returns to the popup view without uploading anything.
        FBUploadDone();
      }
      break;
     
      case (int)eItemID.IID_FB_UPLOAD:
      {
        // Upload only sets state 1 and removes the buttons and band; OnTick takes the screenshot
        // on its next call, after they are already gone.
        m_UploadImageState  =  1;

        RemoveItem( m_pFBUploadButton );
        RemoveItem( m_pFBCancelUploadButton );
        (m_UploadButtonFadePlate.GetComponent< SpriteRenderer >()).enabled  = false;
      }
      break;

      default:
      break;
    }
  }

  /// <summary>
  /// Runs each time the page opens. Share buttons reflect the shared flags. All five buttons are
  /// removed and the popup three re-inserted, so the page starts in the popup view whatever state
  /// it was left in.
  /// </summary>
  public override void OnPageEnter( MenuPage pParent )
  {
    m_pShareButton1.SetDisabled( m_bDailyReportShared );
    m_pShareButton2.SetDisabled( m_bBagOfTheDayShared );
    m_bScreenShot  =  false;

    RemoveItem( m_pFBUploadButton );
    RemoveItem( m_pFBCancelUploadButton );
    RemoveItem( m_pContinueButton );
    RemoveItem( m_pShareButton1 );
    RemoveItem( m_pShareButton2 );
    InsertItem( m_pContinueButton, null, true );
    InsertItem( m_pShareButton1, null, true );
    InsertItem( m_pShareButton2, null, true );

    if ( GameMaster.s_Instance.GetBagOfTheDay() != null )
    {
      // Builds the bag's layers, renders it into m_Bag, then captions it from the item
      // GetIllegalItem returns. A non-rare item named Knife gives "Can you find the", a line
      // break, then "Knife?"; a rare item drops "the".
      GameMaster.s_Instance.GetBagOfTheDay().CreateLayers();
      GameMaster.s_Instance.GetBagOfTheDay().RenderInMenu( m_Bag.transform, 0, 0, 1.0f );
      BaggageItem  pItem  =  GameMaster.s_Instance.GetBagOfTheDay().GetIllegalItem();
      m_BagOfTheDayCaption.GetComponent< UnityEngine.UI.Text >().text  =  ( pItem.isRare() ? "Can you find\n" : "Can you find the\n" ) + pItem.GetItemDefinition().m_pszName + "?";

      // Popup placement for the bag: view center offset by 40 on y at 0.8 scale, the same spot
      // FBUploadDone restores.
      Vector3  v  =  m_Bag.transform.localPosition;
      v.x  =  GameMaster.s_Instance.GetViewCenter().x;
      v.y  =  GameMaster.s_Instance.GetViewCenter().y + 40.0f;
      m_Bag.transform.localPosition  =  v;
      v.x=v.y  =  0.8f;
      m_Bag.transform.localScale  =  v;
    }

    GameMaster.s_Instance.GetWallet().Hide();
    GameMaster.s_Instance.GetWallet().WipeIn();

    // Poster layer is forced off even if the page was left in the poster view.
    m_BagOfTheDay.SetActive( false );

    // Base handler runs last, after the button set and bag are in place.
    base.OnPageEnter( pParent );
  }

  override public void OnTick( float fTimeStep )
  {
    // The upload steps below advance once per call, counting ticks; fTimeStep plays no part in the
    // timeout.
    base.OnTick( fTimeStep );

    if ( m_UploadImageState == 1 )
    {
      // State 1 lasts one tick: the screenshot is requested, m_bScreenShot is set and the state
      // moves to 2.
      GameMaster.s_Instance.TakeScreenShot();

      m_bScreenShot  =  true;
      m_UploadImageState++;
    }

    // Once the screenshot is ready, share button 2 is disabled and the view returns to the popup
    // before the upload or login starts. FBUploadDone also zeroes the state, so the counting
    // branch stops.
    if ( m_bScreenShot && GameMaster.s_Instance.ScreenShotTaken() )
    {
      m_bScreenShot  =  false;

      m_pShareButton2.SetDisabled( true );
      FBUploadDone();

      if ( FB.IsLoggedIn )
      {
        ShareBagOfTheDay();
      }
      else
      {
        // Not logged in: log in with publish permissions, and FBAuthCallback2 uploads on success
        // or restores the view on failure.
        List<string>  aPermissions  =  new List<string>();
        aPermissions.Add( "publish_actions" );
        aPermissions.Add( "publish_stream" );
        FB.LogInWithPublishPermissions(aPermissions, FBAuthCallback2);
      }
    }
    else
    if ( m_UploadImageState != 0 )
    {
      // Still waiting, so the state counts ticks. If the screenshot is not ready on its request
      // tick, this branch also runs then and leaves state 3. The state passes 300 on about the
      // 299th tick after the request, and CancelFBUpload gives up.
      m_UploadImageState++;
      if ( m_UploadImageState > 300 )
      {
        CancelFBUpload();
      }
    }
  }

  /// <summary>
  /// Type 0 marks the daily report shared; any other value marks the bag of the day. Either way the
  /// wallet animates 1000 bucks in from (0, 0) and the game saves, so each call pays again.
  /// </summary>
  public void  DidShareFB( int Type )
  {
    if ( Type == 0 )
    {
      m_bDailyReportShared  =  true;
      m_pShareButton1.SetDisabled( m_bDailyReportShared );
    }
    else
    {
      m_bBagOfTheDayShared  =  true;
      m_pShareButton2.SetDisabled( m_bBagOfTheDayShared );
    }

    GameMaster.s_Instance.GetWallet().SetBillAnimationType( 0 );
    GameMaster.s_Instance.GetWallet().SetBillSpawnPos( new Vector2( 0.0f, 0.0f ) );
    GameMaster.s_Instance.GetWallet().AddBucks( 1000, 1.0f );
    GameMaster.s_Instance.Save( false );
  }

  /// <summary>
  /// Returns from the poster view to the popup. The bag goes back to its popup spot and scale, and
  /// the three popup buttons are re-inserted. The state and screenshot flag are cleared so OnTick
  /// goes idle, and the poster layer is hidden. The band's renderer is left as it is; the
  /// bag-of-the-day button turns it on again.
  /// </summary>
  public void  FBUploadDone()
  {
    Vector3  v  =  m_Bag.transform.localPosition;
    v.x  =  GameMaster.s_Instance.GetViewCenter().x;
    v.y  =  GameMaster.s_Instance.GetViewCenter().y + 40.0f;
    m_Bag.transform.localPosition  =  v;
    v.x=v.y  =  0.8f;
    m_Bag.transform.localScale  =  v;

    RemoveItem( m_pFBUploadButton );
    RemoveItem( m_pFBCancelUploadButton );
    RemoveItem( m_pContinueButton );
    RemoveItem( m_pShareButton1 );
    RemoveItem( m_pShareButton2 );
    InsertItem( m_pContinueButton, null, true );
    InsertItem( m_pShareButton1, null, true );
    InsertItem( m_pShareButton2, null, true );

    m_bScreenShot  =  false;
    m_UploadImageState  =  0;

    m_BagOfTheDay.SetActive( false );
  }

  /// <summary>
  /// Only stores the flag; the share button picks it up at the next OnPageEnter, as with
  /// SetDailyReportShared.
  /// </summary>
  public void  SetBagOfTheDayShared( bool bShared )
  {
    m_bBagOfTheDayShared  =  bShared;
  }

  public void  SetDailyReportShared( bool bShared )
  {
    m_bDailyReportShared  =  bShared;
  }

  public bool  GetBagOfTheDayShared()   { return  m_bBagOfTheDayShared; }
  public bool  GetDailyReportShared()   { return  m_bDailyReportShared; }

  /// <summary>
  /// Replaces the message text that ShareDailyReport later posts.
  /// </summary>
  public void  SetDailyReport( string pszDailyReport )
  {
    m_Message.GetComponent< UnityEngine.UI.Text >().text  =  pszDailyReport;
  }

  /// <summary>
  /// Same as FBUploadDone; used on the upload-error, failed-login and timeout paths.
  /// </summary>
  public void  CancelFBUpload()
  {
    FBUploadDone();
  }

  /// <summary>
  /// A non-zero fade sets only the fade plate's alpha, keeping the black set in OnInit. Zero
  /// deactivates the plate instead of drawing it fully transparent.
  /// </summary>
  public override void  SetFade( float fFade )
  {
    if ( 0.0f != fFade )
    {
      Color  v  =  m_FadePlate.GetComponent< SpriteRenderer >().color;
      v.a  =  fFade;
      m_FadePlate.GetComponent< SpriteRenderer >().color  =  v;
      m_FadePlate.SetActive( true );
    }
    else
    {
      m_FadePlate.SetActive( false );
    }
  }

  /// <summary>
  /// Sets the plate's y to view height times fTime and leaves x alone: fTime 0 puts it at y 0, and
  /// with a 1024-high view fTime 0.5 gives 512.
  /// </summary>
  public override void  SetWipeIn( float fTime )
  {
    Vector3  v  =  m_Plate.transform.localPosition;
    v.y = GameMaster.s_Instance.GetViewHeight() * fTime;
    m_Plate.transform.localPosition  =  v;
  }

  /// <summary>
  /// Same mapping as SetWipeIn; which way the plate slides depends only on how the caller moves
  /// fTime.
  /// </summary>
  public override void  SetWipeOut( float fTime )
  {
    Vector3  v  =  m_Plate.transform.localPosition;
    v.y = GameMaster.s_Instance.GetViewHeight() * fTime;
    m_Plate.transform.localPosition  =  v;
  }
}
