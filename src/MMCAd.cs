using UnityEngine;

/// <summary>
/// The "more apps" overlay that MainMenu opens: a backing, one promotion image that opens its
/// store page, and a close button.
/// </summary>
public class MMCAd : MenuPage
{
	private enum eItemID
	{
		IID_CLOSE = 0,
		IID_AD,
	}

	/// <summary>
	/// Store page of the promoted app, in the form MainMenu uses for the review link.
	/// </summary>
	private const string s_szStoreURL = "https://play.google.com/store/apps/details?id=com.example.android.moreapps";

	public static MMCAd			s_Instance = null;

	public static MMCAd GetInstance()
	{
		if (s_Instance == null) s_Instance = new MMCAd();
		return s_Instance;
	}

	public override bool OnInit()
	{
		int iCx = GameMaster.s_Instance.GetViewWidth() >> 1;
		int iCy = GameMaster.s_Instance.GetViewHeight() >> 1;

		m_FadePlate = new GameObject("MMCAdFadePlate");
		m_FadePlate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
		m_FadePlate.AddComponent<SpriteRenderer>();
		m_FadePlate.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.WHITE_1X1];
		m_FadePlate.GetComponent<SpriteRenderer>().flipY = true;
		m_FadePlate.GetComponent<SpriteRenderer>().sortingOrder = 1899;
		m_FadePlate.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.5f);
		m_FadePlate.transform.localPosition = new Vector3(iCx, iCy, 0);
		m_FadePlate.transform.localScale = new Vector3(GameMaster.s_Instance.GetViewWidth(), GameMaster.s_Instance.GetViewHeight(), 1);

		m_Plate = new GameObject("MMCAd");
		m_Plate.AddComponent<Canvas>();
		m_Plate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
		m_Plate.transform.localPosition = s_vZero;
		m_Plate.transform.localScale = s_vOne;
		m_Plate.GetComponent<Canvas>().overrideSorting = true;
		m_Plate.GetComponent<Canvas>().sortingOrder = 1990;

		GameObject pBacking = new GameObject("Backing");
		pBacking.AddComponent<SpriteRenderer>();
		pBacking.GetComponent<SpriteRenderer>().flipY = true;
		pBacking.GetComponent<SpriteRenderer>().sortingOrder = 1900;
		pBacking.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/mmc_ad_backing", typeof(Sprite)) as Sprite;
		pBacking.transform.SetParent(m_Plate.transform, false);
		pBacking.transform.localPosition = new Vector3(iCx, iCy, 0);
		// Stretched to frame the promotion with a 24 px border, whatever the sprite's own size.
		pBacking.transform.localScale = new Vector3(560.0f / pBacking.GetComponent<SpriteRenderer>().sprite.rect.width,
			816.0f / pBacking.GetComponent<SpriteRenderer>().sprite.rect.height, 1);

		// The promotion is 512 x 768 in the middle of the view. The close button sits on its top
		// right corner, over it, so it is added first: the first item under a touch takes it.
		MenuItemBaseData pClose = new MenuItemBaseData((int)eItemID.IID_CLOSE, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.MMC_AD_CLOSE], s_White, false,
			iCx + 216, iCy - 344, 0, 0, 0, 1960);
		MenuItemBaseData pAd = new MenuItemBaseData((int)eItemID.IID_AD, "menu/mmc_ad_image", s_White, false,
			iCx, iCy, 512, 768, 0, 1950);

		AddMenuItem(new MenuButtonItem(), pClose);
		AddMenuItem(new MenuButtonItem(), pAd);

		m_Plate.SetActive(false);
		m_FadePlate.SetActive(false);

		return true;
	}

	public override void OnTouchEnd(int buttonID)
	{
		switch (buttonID)
		{
			case (int)eItemID.IID_AD:
				Application.OpenURL(s_szStoreURL);
				break;

			case (int)eItemID.IID_CLOSE:
				m_Manager.ClearOverlayPage(0);
				break;

			default: break;
		}
	}

	public override void SetFade(float fFade)
	{
		if (fFade != 0)
		{
			Color pColor = m_FadePlate.GetComponent<SpriteRenderer>().color;
			pColor.a = fFade;
			m_FadePlate.GetComponent<SpriteRenderer>().color = pColor;
			m_FadePlate.SetActive(true);
		}
		else
		{
			m_FadePlate.SetActive(false);
		}
	}

	public override void SetWipeIn(float fTime)
	{
		Vector3 pos = m_Plate.transform.localPosition;
		pos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition = pos;
	}

	public override void SetWipeOut(float fTime)
	{
		Vector3 pos = m_Plate.transform.localPosition;
		pos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition = pos;
	}
}
