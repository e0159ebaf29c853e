/*
 * Builds and runs a modal message box on the menu layer: a half-transparent black sprite over the
 * whole view, and a canvas plate of header, stretched body and footer sprites, a wrapped text and
 * up to two buttons. OnInit builds everything hidden, and it must run before Show. Show fills in
 * the text, decides whether the second button appears, stores the callback and hands the page to
 * the manager. A touch passes the button id to that callback before the page is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : MenuPage
{
  public delegate void MessageBoxResult(int iButton);
  /// <summary>
  /// Show passes s_Instance rather than this to the manager, so the box being shown must be the one
  /// stored here.
  /// </summary>
  public static MessageBox s_Instance = null;

  private GameObject m_Message;
  private GameObject m_PlateHeader;
  private GameObject m_PlateFooter;
  private GameObject m_PlateBody;
  private MenuButtonItem m_OkButton;
  private MenuButtonItem m_CancelButton;

  private MessageBoxResult m_Callback;

  /// <summary>
  /// Vertical bounds of the plate, 200 units above and below the view's centre line; all plate
  /// parts and buttons are placed from them.
  /// </summary>
  private int m_PlateTop;
  private int m_PlateBottom;

  public MessageBox()
  {
  }

  /// <summary>
  /// Creates the box on the first call only; later calls return the same object.
  /// </summary>
  public static MessageBox GetInstance()
  {
    if (s_Instance == null)
    {
      s_Instance = new MessageBox();
    }

    return s_Instance;
  }


  public override bool OnInit()
  {
    Vector3 vPosition = new Vector3();

    // The shift halves and rounds down, so a 1281-wide view gives 640; a 720-high view gives hcy
    // 360 and a plate from 160 to 560.
    int hcx = GameMaster.s_Instance.GetViewWidth() >> 1;
    int hcy = GameMaster.s_Instance.GetViewHeight() >> 1;

    m_PlateTop = hcy - 200;
    m_PlateBottom = hcy + 200;

    m_FadePlate = new GameObject("FadePlate");
    m_FadePlate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
    vPosition.x = hcx;
    vPosition.y = hcy;
    m_FadePlate.transform.localPosition = vPosition;
    // Scaling the 1x1 sprite to the view size makes the fade cover the whole screen at any
    // resolution.
    vPosition.x = GameMaster.s_Instance.GetViewWidth();
    vPosition.y = GameMaster.s_Instance.GetViewHeight();
    m_FadePlate.transform.localScale = vPosition;

    m_FadePlate.AddComponent<SpriteRenderer>();
    m_FadePlate.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.WHITE_1X1];
    m_FadePlate.GetComponent<SpriteRenderer>().flipY = true;
    // The fade sorts at 6000, below the 6010 plate sprites, the 6050 buttons and the 6100 plate
    // canvas.
    m_FadePlate.GetComponent<SpriteRenderer>().sortingOrder = 6000;
    m_FadePlate.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.5f);

    m_Plate = new GameObject("MessageBox");
    m_Plate.AddComponent<Canvas>();
    m_Plate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
    m_Plate.transform.localPosition = s_vZero;
    m_Plate.transform.localScale = s_vOne;
    m_Plate.GetComponent<Canvas>().overrideSorting = true;
    m_Plate.GetComponent<Canvas>().sortingOrder = 6100;

    m_PlateHeader = new GameObject("PlateHeader");
    m_PlateHeader.AddComponent<SpriteRenderer>();
    m_PlateHeader.GetComponent<SpriteRenderer>().flipY = true;
    m_PlateHeader.GetComponent<SpriteRenderer>().sortingOrder = 6010;
    m_PlateHeader.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_t", typeof(Sprite)) as Sprite;
    m_PlateHeader.transform.SetParent(m_Plate.transform, false);
    vPosition = m_PlateHeader.transform.localPosition;
    vPosition.x = hcx;
    // Moving the header inward by half its sprite height keeps it inside m_PlateTop rather than
    // centred on it; the footer mirrors this against m_PlateBottom.
    vPosition.y = m_PlateTop + (m_PlateHeader.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f);
    m_PlateHeader.transform.localPosition = vPosition;

    m_PlateFooter = new GameObject("PlateFooter");
    m_PlateFooter.AddComponent<SpriteRenderer>();
    m_PlateFooter.GetComponent<SpriteRenderer>().flipY = true;
    m_PlateFooter.GetComponent<SpriteRenderer>().sortingOrder = 6010;
    m_PlateFooter.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_b", typeof(Sprite)) as Sprite;
    m_PlateFooter.transform.SetParent(m_Plate.transform, false);
    vPosition = m_PlateFooter.transform.localPosition;
    vPosition.x = hcx;
    vPosition.y = m_PlateBottom - (m_PlateFooter.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f);
    m_PlateFooter.transform.localPosition = vPosition;

    m_PlateBody = new GameObject("PlateBody");
    m_PlateBody.AddComponent<SpriteRenderer>();
    m_PlateBody.GetComponent<SpriteRenderer>().flipY = true;
    m_PlateBody.GetComponent<SpriteRenderer>().sortingOrder = 6010;
    m_PlateBody.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_m", typeof(Sprite)) as Sprite;
    m_PlateBody.transform.SetParent(m_Plate.transform, false);
    vPosition = m_PlateBody.transform.localPosition;
    vPosition.x = hcx;
    vPosition.y = m_PlateTop + (((m_PlateBottom - m_PlateTop) * 0.5f));
    m_PlateBody.transform.localPosition = vPosition;
    // The body is stretched only vertically to fill the gap between header and footer: with
    // 40-unit header and footer and a 16-unit body sprite, (400 - 40 - 40) / 16 gives a y scale of
    // 20.
    vPosition.z = vPosition.x = 1.0f;
    vPosition.y = (m_PlateBottom - m_PlateTop - m_PlateHeader.GetComponent<SpriteRenderer>().sprite.rect.height - m_PlateFooter.GetComponent<SpriteRenderer>().sprite.rect.height) / m_PlateBody.GetComponent<SpriteRenderer>().sprite.rect.height;
    m_PlateBody.transform.localScale = vPosition;

    m_Message = new GameObject("Message");
    m_Message.AddComponent<Text>();
    m_Message.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallFont;
    m_Message.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Wrap;
    m_Message.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
    m_Message.GetComponent<Text>().fontSize = 28;
    m_Message.GetComponent<Text>().supportRichText = true;
    m_Message.GetComponent<Text>().color = s_Black;
    m_Message.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
    // A pivot at y = 1 anchors the text box by its top edge at m_PlateTop + 24, and vertical
    // overflow keeps long messages from being cut.
    vPosition = m_Message.GetComponent<Text>().rectTransform.pivot;
    vPosition.y = 1;
    m_Message.GetComponent<Text>().rectTransform.pivot = vPosition;
    m_Message.GetComponent<Text>().rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 480);
    m_Message.transform.SetParent(m_Plate.transform, false);
    vPosition = m_Message.transform.localPosition;
    vPosition.x = hcx;
    vPosition.y = m_PlateTop + 24;
    m_Message.transform.localPosition = vPosition;
    // The negative y scale flips the text vertically, like the flipY set on the sprites.
    vPosition.z = vPosition.x = 1.0f;
    vPosition.y = -1;
    m_Message.transform.localScale = vPosition;

    // Show replaces this text with the caller's message.
    m_Message.GetComponent<Text>().text = string.Format("<size=40>TEST MESSAGE</size>\n\nThis is a test message created just to test the MessageBox functionallity. Nothing else.");

    // Both buttons sit 56 units above the plate's bottom, 120 units either side of centre; Show
    // may move the OK button.
    MenuItemBaseData okBtnData = new MenuItemBaseData(1, "menu/menu_carreermissionbutton", s_White, false, hcx - 120, m_PlateBottom - 56, 0, 64, 0, 6050);
    MenuItemBaseData cancelBtnData = new MenuItemBaseData(0, "menu/menu_carreermissionbutton", s_White, false, hcx + 120, m_PlateBottom - 56, 0, 64, 0, 6050);
    m_OkButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), okBtnData);
    m_OkButton.SetTextShadow(0, 2, s_WhiteHalfOpaque);
    m_OkButton.SetText(0, 12, GameMaster.s_Instance.m_BigFont, s_BlackHalfOpaque, "OK");
    m_CancelButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), cancelBtnData);
    m_CancelButton.SetTextShadow(0, 2, s_WhiteHalfOpaque);
    m_CancelButton.SetText(0, 12, GameMaster.s_Instance.m_BigFont, s_BlackHalfOpaque, "Not Now");

    // SetFade turns the fade plate back on for any nonzero value.
    m_Plate.SetActive(false);
    m_FadePlate.SetActive(false);

    return true;
  }

  public void Show(string Message, string Ok, string Cancel = null, MessageBoxResult Callback = null)
  {
    int hcx = GameMaster.s_Instance.GetViewWidth() >> 1;

    m_Message.GetComponent<Text>().text = Message;
    m_OkButton.SetText(0, 8, GameMaster.s_Instance.m_BigFont, s_BlackHalfOpaque, Ok);

    // The second button is removed on every call and reinserted only when Cancel text is given, so
    // a call without it drops one left over from an earlier call; the lone OK button then moves to
    // the centre, x = 640 on a 1280-wide view.
    RemoveItem(m_CancelButton);
    if (Cancel != null)
    {
      m_CancelButton.SetText(0, 8, GameMaster.s_Instance.m_BigFont, s_BlackHalfOpaque, Cancel);
      InsertItem(m_CancelButton, null, true);
      m_OkButton.SetPosition(hcx - 120, (m_PlateBottom - 56));
    }
    else
    {
      m_OkButton.SetPosition(hcx, (m_PlateBottom - 56));
    }

    // Assigned even when null, so a callback from an earlier Show is not fired for this one.
    m_Callback = Callback;

    m_Manager.SetTutorialPage(s_Instance, true);
  }

  /// <summary>
  /// The callback runs before the page is cleared and gets whichever button id the touch reports.
  /// </summary>
  public override void OnTouchEnd(int buttonID)
  {
    if (m_Callback != null)
    {
      m_Callback(buttonID);
    }
    m_Manager.ClearTutorialPage(0, true);
  }

  public override void SetFade(float fFade)
  {
    // Zero hides the plate instead of drawing it fully transparent; any other value replaces only
    // the alpha, so 0.5 gives a half-opaque black cover.
    if (fFade != 0)
    {
      Color vFade = m_FadePlate.GetComponent<SpriteRenderer>().color;
      vFade.a = fFade;
      m_FadePlate.GetComponent<SpriteRenderer>().color = vFade;
      m_FadePlate.SetActive(true);
    }
    else
    {
      m_FadePlate.SetActive(false);
    }
  }

  public override void SetWipeIn(float fTime)
  {
    // The y offset is view height times fTime: 0 keeps the built layout, and 0.5 on a 720-high
    // view moves every child up or down by 360.
    Vector3 vPosition = m_Plate.transform.localPosition;
    vPosition.y = GameMaster.s_Instance.GetViewHeight() * fTime;
    m_Plate.transform.localPosition = vPosition;
  }

  public override void SetWipeOut(float fTime)
  {
    // Same mapping as SetWipeIn, so equal times give equal positions.
    Vector3 vPosition = m_Plate.transform.localPosition;
    vPosition.y = GameMaster.s_Instance.GetViewHeight() * fTime;
    m_Plate.transform.localPosition = vPosition;
  }
}
