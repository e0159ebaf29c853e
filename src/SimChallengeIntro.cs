/*
 * Builds and runs a modal intro panel for sim challenges. OnInit finds the panel's scene objects,
 * places them around the view centre, adds a continue button and hides everything. Init fills the
 * title, text, picture and up to four item sprite layers, then hands the static instance to the
 * manager as the tutorial page, but only if no tutorial page is already set. A touch end clears
 * that page. The manager drives SetFade with an alpha and the wipe methods with a time fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimChallengeIntro : MenuPage
{
	/// <summary>
	/// Created on first call to GetInstance, and the object Init passes to the manager.
	/// </summary>
	public static SimChallengeIntro	s_Instance = null;

	private enum eItemID
	{
		IID_QUIT
	}

	private MenuButtonItem				m_pOkButton;
	private GameObject					m_Title;
	private GameObject					m_Message;
	private GameObject					m_Image;
	/// <summary>
	/// Indexed by eChallengeIntroImage. It is filled in OnInit and picked from in Init.
	/// </summary>
	private Sprite[]					m_ahImages	= new Sprite[(int)eChallengeIntroImage.NUM_CII];
	/// <summary>
	/// Stacked sprites that draw one baggage item. Layers an item does not use are hidden in Init.
	/// </summary>
	private GameObject[]				m_aItemLayers	= new GameObject[4];

	//
	// Statics.
	//

	public static SimChallengeIntro GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new SimChallengeIntro();
		}

		return s_Instance;
	} // GetInstance

	//
	//
	//

	public override bool OnInit()
	{
		int					h2, v2;				// Half heights, Half widths.
		GameObject			plate;
		MenuItemBaseData	data;

		// Shifting right by one halves the view size, so a 1024-wide view gives v2 = 512. All
		// placement below is offset from this centre.
		v2	= GameMaster.s_Instance.GetViewWidth() >> 1;
		h2	= GameMaster.s_Instance.GetViewHeight() >> 1;

		// Grab images from the genboxes.

		m_ahImages[(int)eChallengeIntroImage.CII_ACCURACY]	= GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_CHALLENGEIMAGE_ACCURACY];
		m_ahImages[(int)eChallengeIntroImage.CII_ASSESSMENT]	= GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_CHALLENGEIMAGE_ASSESSMENT];
		m_ahImages[(int)eChallengeIntroImage.CII_LOW_PREVALENCE]	= GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_CHALLENGEIMAGE_LOWPREVALENCE];
		m_ahImages[(int)eChallengeIntroImage.CII_NEW_INTEL_ADD]	= GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_CHALLENGEIMAGE_NEWINTEL_ADD];
		m_ahImages[(int)eChallengeIntroImage.CII_NEW_INTEL_HIGHLIGHT]	= GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_CHALLENGEIMAGE_NEWINTEL_HIGHLIGHT];
		m_ahImages[(int)eChallengeIntroImage.CII_NEW_INTEL_REMOVE]	= GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_CHALLENGEIMAGE_NEWINTEL_REMOVE];
		m_ahImages[(int)eChallengeIntroImage.CII_SPEED]	= GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_CHALLENGEIMAGE_SPEED];

		// Fade Plate.

		m_FadePlate								= GameObject.Find("SimChallengeIntroFadePlate");
		// Centres the fade plate and scales it to the full view so it covers the screen. pos keeps
		// its original z.
		Vector3				pos		= m_FadePlate.transform.localPosition;
		pos.x									= v2;
		pos.y									= h2;
		m_FadePlate.transform.localPosition		= pos;
		pos.x									= GameMaster.s_Instance.GetViewWidth();
		pos.y									= GameMaster.s_Instance.GetViewHeight();
		m_FadePlate.transform.localScale		= pos;

		// Plate.

		m_Plate										= GameObject.Find("SimChallengeIntro");

		// Header.
		plate						= GameObject.Find("SimChallengeIntro/PlateHeader");
		pos.x						= v2;
		// Adding half the sprite height puts one edge of the header at h2-416, the start of a band
		// 832 units tall around the centre.
		pos.y						= h2	-416	+ plate.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
		plate.transform.localPosition		= pos;

		// Body.
		plate						= GameObject.Find("SimChallengeIntro/PlateBody");
		pos.x						= v2;
		// The body runs from h2-416+64 to h2+416-32, a span of 736, so its centre is the start
		// plus 368.
		pos.y						= h2 -416 +    64	+ (h2+416-32 - (h2-416+64)) * 0.5f;
		plate.transform.localPosition		= pos;
		pos.x						= 1.0f;
		// Stretches the sprite to the 736 span, so a 64-pixel-tall sprite gets a y scale of 11.5.
		// Setting z to 1 here carries into every later position.
		pos.y						= (h2+416-32 - (h2-416+64)) / plate.GetComponent<SpriteRenderer>().sprite.rect.height;
		pos.z						= 1.0f;
		plate.transform.localScale	= pos;

		// Bottom.
		plate						= GameObject.Find("SimChallengeIntro/PlateBottom");
		pos.x						= v2;
		// Puts the bottom plate's edge at h2+416-32, where the body ends.
		pos.y						= h2 +416	- 32 + plate.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
		plate.transform.localPosition		= pos;

		// Title.

		plate						= GameObject.Find("SimChallengeIntro/Title");
		// Only y changes, so x stays v2 from the bottom plate.
		pos.y								= h2 - 416 + 14;
		plate.transform.localPosition		= pos;
		m_Title								= plate;

		// Message.

		plate								= GameObject.Find("SimChallengeIntro/Message");
		pos.y								= (h2 - 416 + 68 + 24 + 244 + 14);
		plate.transform.localPosition		= pos;
		m_Message							= plate;

		// Image.

		plate								= GameObject.Find("SimChallengeIntro/Image");
		// The item layers use this same y, so an item draws at the picture's position.
		pos.y								= (h2 - 416 + 68 + 24 + 120);
		plate.transform.localPosition		= pos;
		m_Image								= plate;

		// Item layers.

		for (int i = 0; i < 4; i++)
		{
			plate							= GameObject.Find("SimChallengeIntro/ItemLayer" + i);
			pos.y							= (h2 - 416 + 68 + 24 + 120);
			plate.transform.localPosition	= pos;
			m_aItemLayers[i]				= plate;
		}

		// Slap on buttons.

		data = new MenuItemBaseData((int)eItemID.IID_QUIT,
									GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_CONTINUE_BUTTON],
									MenuPage.s_White,
									false,
									v2,
									h2 + 416 - 40 - 48,
									0,
									0,
									0,
									1750);

		m_pOkButton		= (MenuButtonItem)AddMenuItem(new MenuButtonItem(), data);
		m_pOkButton.SetText(0, 28, GameMaster.s_Instance.m_BigSimFont, MenuPage.s_White, "CONTINUE");
		m_pOkButton.SetTextShadow(0, 2, MenuPage.s_Black);
		
		// Cool.

		m_Plate.SetActive(false);
		m_FadePlate.SetActive(false);

		return(true);
	} // OnInit

	//
	//
	//

	public override void OnTouchEnd(int buttonID)
	{
		// Every button ID clears the page. The continue button is the only item added.
		m_Manager.ClearTutorialPage(0, true);
	} // OnTouchEnd

	//
	//
	//

	public bool Init(string pszTitle, string pszBody, eChallengeIntroImage iImage, int itemId, bool bIllegalItem)
	{
		bool	bValid	= false;
		int		i		= 0;

		// If another tutorial page is already set, nothing is changed and false is returned.
		if (m_Manager.GetTutorialPage() == null)
		{
			m_Title.GetComponent<Text>().text				= pszTitle;
			m_Message.GetComponent<Text>().text				= pszBody;
			m_Image.GetComponent<SpriteRenderer>().sprite	= m_ahImages[(int)iImage];

			// An itemId of 0 shows no item, so the loop below hides all four layers.
			if (itemId != 0)
			{
				sBaggageItemDefinition	def;

				def										= (bIllegalItem) ? BaggageItem.GetIllegalItemDef(itemId) : BaggageItem.GetOkItemDef(itemId);

				for (int j = 0; j < def.m_nLayers; j++)
				{
					// i counts filled layers. Each layer is tinted with the scanner's colour for
					// that layer's material.
					m_aItemLayers[i].GetComponent<SpriteRenderer>().color	= GameMaster.s_Instance.GetScanner().GetMaterialColor(def.m_aMaterials[j]);
					m_aItemLayers[i].GetComponent<SpriteRenderer>().sprite	= def.m_ahBoxes[j];
					m_aItemLayers[i].SetActive(true);

					i++;
				}
			}

			// Hides the layers left over, so a two-layer item leaves layers 2 and 3 off.
			while (i < 4)
			{
				m_aItemLayers[i++].SetActive(false);
			}

			m_Manager.SetTutorialPage(s_Instance, true);
			bValid					= true;
		}

		return(bValid);
	} // Init

	//
	//
	//

	public override void SetFade(float fFade)
	{
		// An alpha of exactly zero turns the plate off instead of drawing it fully transparent.
		if (fFade != 0.0f)
		{
			Color	temp;

			temp									= m_FadePlate.GetComponent<SpriteRenderer>().color;
			temp.a									= fFade;
			m_FadePlate.GetComponent<SpriteRenderer>().color	= temp;
			m_FadePlate.SetActive(true);
		}
		else
		{
			m_FadePlate.SetActive(false);
		}
	} // SetFade

	//
	//
	//

	public override void SetWipeIn(float fTime)
	{
		Vector3	pos;

		pos									= m_Plate.transform.localPosition;
		// The panel's y is the view height times fTime, so 0 puts it at 0 and 1 puts it a full
		// view height away. SetWipeOut uses the same formula.
		pos.y								= GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition		= pos;
	} // SetWipeIn

	//
	//
	//

	public override void SetWipeOut(float fTime)
	{
		Vector3	pos;

		pos									= m_Plate.transform.localPosition;
		pos.y								= GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition		= pos;
	} // SetWipeOut
};
