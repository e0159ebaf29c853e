/*
 * Builds and runs a scrolling shop page where the player gets bucks, either through in-app
 * products or by watching a rewarded AdColony interstitial. OnInit configures AdColony, then
 * creates the page's sprites, texts and buttons and hides them. Once AdColony configuration
 * completes, handlers cache a loaded ad, request replacements and credit the wallet on reward.
 * OnTouch turns vertical drags into m_ScrollTop. OnTick averages drag speed, applies inertia and
 * re-lays the rows from m_ScrollTop on each tick. OnTouchEnd maps button IDs to Purchaser
 * purchases or to showing the cached ad.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using AdColony;

public class BuyBucksMenu : MenuPage
{
		/// <summary>
		/// Created on first call to GetInstance and reused after that.
		/// </summary>
		static public BuyBucksMenu	s_Instance;

		Sprite						m_hInAppBucks;
		Sprite						m_hTapJoyPlateMid;
		Sprite						m_hTapJoyPlateEdge;

		GameObject					m_Header;

		GameObject					m_Bg;
		GameObject					m_Title;

		/// <summary>
		/// Scroll offset in pixels, kept in the range [m_MaxScroll, 0]; 0 shows the top, and more
		/// negative values move the rows up. OnTick adds it to each row's y.
		/// </summary>
		float						m_ScrollTop;
		/// <summary>
		/// Ring buffer of the last 8 per-tick drag speeds in pixels per second; its length must
		/// stay 8 because OnTick wraps the index with &amp; 7.
		/// </summary>
		float[]						m_aScrollSpeedAcc = new float[8];
		float						m_ScrollSpeed;
		int							m_nSamples;
		int							m_iSampleIndex;

		/// <summary>
		/// Most negative value m_ScrollTop may take, computed in OnPageEnter from the row count.
		/// </summary>
		int							m_MaxScroll;
		/// <summary>
		/// Y of the latest touch event during a drag; OnTouch moves it on each event, so its deltas
		/// are per event.
		/// </summary>
		int							m_StartDragY;
		/// <summary>
		/// m_StartDragY as it was at the previous tick, used by OnTick to measure drag speed.
		/// </summary>
		int							m_LastTickDragY;
		bool						m_bDrag;

		GameObject[]				m_aAdIcons = new GameObject[3];

		GameObject					m_AdDescription;

		/// <summary>
		/// Slot 0 holds the FREE ad button and slots 1-7 the paid buttons; OnTick lays the slots
		/// out in index order, one row each.
		/// </summary>
		MenuButtonItem[]			m_apBuyButtons = new MenuButtonItem[9];

		/// <summary>
		/// Number of button rows OnTick lays out and OnPageEnter uses for the scroll range.
		/// </summary>
		int							m_nBuyButtons;

		int							m_AdBucksReward;

		const int					ITEM_Y_SPACING = 230;
		const int					ITEM_Y_START = 20;

		/// <summary>
		/// Icon i and description i belong to Purchaser product i, which button slot i+1 buys;
		/// OnTick places them beside that button's row.
		/// </summary>
		GameObject[]				m_aIcons = new GameObject[9];

		GameObject[]				m_aDescriptions = new GameObject[9];

		/// <summary>
		/// Button IDs passed to AddMenuItem and received back in OnTouchEnd; IID_BUY_k buys
		/// Purchaser product k-1.
		/// </summary>
		enum eItemID
		{
				IID_QUIT,
				IID_BUY_1,
				IID_BUY_2,
				IID_BUY_3,
				IID_BUY_4,
				IID_BUY_5,
				IID_BUY_6,
				IID_BUY_7,
				IID_BUY_FREE,
		}

		/// <summary>
		/// Loaded interstitial for zone 0, or null while none is ready; OnTick disables the FREE
		/// button while it is null.
		/// </summary>
		AdColony.InterstitialAd[] m_aAds = new InterstitialAd[1] { null };

		string m_sAdColonyAppId = "YOUR_ADCOLONY_APP_ID";
		string[] m_aAdColonyZoneIds = new string[1] { "YOUR_ADCOLONY_ZONE_ID" };

		public BuyBucksMenu()
		{
		}

		static public BuyBucksMenu GetInstance()
		{
				if (s_Instance == null)
						s_Instance = new BuyBucksMenu();
				return s_Instance;
		}

		public override bool OnInit()
		{
				int cx = GameMaster.s_Instance.GetViewWidth() >> 1;
				int cy = GameMaster.s_Instance.GetViewHeight() >> 1;

				// Ad handlers are attached only after AdColony reports its zones; with no zones no
				// ad is requested and the FREE button stays disabled.
				AdColony.Ads.OnConfigurationCompleted += (List<Zone> zones_) => {
						
						if (zones_ == null || zones_.Count <= 0) return;
								
						/// Ad
						AdColony.Ads.OnRequestInterstitial += (InterstitialAd ad) =>
						{
								// Only ads for this page's zone are cached.
								if (ad.ZoneId == m_aAdColonyZoneIds[0])
								{
										m_aAds[0] = ad;
								}
						};

						AdColony.Ads.OnRequestInterstitialFailedWithZone += (string sZoneId) =>
						{
								// Retrying a failed request is left to GameMaster.
								GameMaster.s_Instance.RetryRequestAd(sZoneId);
						};

						AdColony.Ads.OnExpiring += (InterstitialAd ad) =>
						{
								// An expiring ad triggers a fresh request for the same zone.
								AdColony.Ads.RequestInterstitialAd(ad.ZoneId);
						};

						AdColony.Ads.OnRewardGranted += (string zoneId, bool success, string name, int amount) => 
						{
								// For this page's zone, the granted amount goes into the wallet
								// and is saved before the page closes. For any zone, the next ad
								// is requested and the music paused in OnTouchEnd is restarted.
								if (zoneId == m_aAdColonyZoneIds[0]) {
										GameMaster.s_Instance.GetWallet().SetBillAnimationType(0);
										GameMaster.s_Instance.GetWallet().SetBillSpawnPos(new Vector2(0f, 0f));
										GameMaster.s_Instance.GetWallet().AddBucks(amount);
										GameMaster.s_Instance.Save();
										m_Manager.ClearTutorialPage(0, true);
								}
								AdColony.Ads.RequestInterstitialAd(zoneId);
								GameMaster.s_Instance.StartMusic();
						};

						AdColony.Ads.OnClosed += (InterstitialAd obj) => 
						{
						};

						AdColony.Ads.OnOpened += (InterstitialAd obj) => 
						{
						};

						// First request; its result arrives through OnRequestInterstitial above.
						AdColony.Ads.RequestInterstitialAd(m_aAdColonyZoneIds[0]);
				};
				
				// The completion handler is attached before Configure runs, so the completion is
				// not missed.
				AdColony.Ads.Configure(m_sAdColonyAppId, null, m_aAdColonyZoneIds);

				m_hInAppBucks = Resources.Load("Sprites/menu/menu_inapppurchaseicon1", typeof(Sprite)) as Sprite;

				m_hTapJoyPlateMid = Resources.Load("Sprites/menu/xrayshop_tapjoybody", typeof(Sprite)) as Sprite;
				m_hTapJoyPlateEdge = Resources.Load("Sprites/menu/xrayshop_tapjoy_edge", typeof(Sprite)) as Sprite;

				Vector3 vPos = new Vector3();

				/// Fade Plate
				m_FadePlate = new GameObject("FadePlate");
				m_FadePlate.transform.SetParent(m_Manager.GetMenuParent().transform, false);

				// Centred and then scaled by the view size, so the box sprite covers the whole
				// view; black at alpha 0.5 darkens what lies behind, and SetFade later replaces
				// the alpha.
				vPos.x = cx;
				vPos.y = cy;
				m_FadePlate.transform.localPosition = vPos;
				vPos.x = GameMaster.s_Instance.GetViewWidth();
				vPos.y = GameMaster.s_Instance.GetViewHeight();
				m_FadePlate.transform.localScale = vPos;

				m_FadePlate.AddComponent<SpriteRenderer>();
				m_FadePlate.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)GameMaster.eGenBox.BOX_WHITE];
				m_FadePlate.GetComponent<SpriteRenderer>().flipY = true;
				// 2399 keeps the fade just under the page's lowest layer, the backdrop at 2400.
				m_FadePlate.GetComponent<SpriteRenderer>().sortingOrder = 2399;
				m_FadePlate.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0.5f);

				/// Menu Plate
				m_Plate = new GameObject("BuyBucksMenu");
				m_Plate.AddComponent<Canvas>();
				m_Plate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
				m_Plate.transform.localPosition = s_vZero;
				m_Plate.transform.localScale = s_vOne;
				m_Plate.GetComponent<Canvas>().overrideSorting = true;
				// Layers on this canvas: backdrop 2400, icons and ad plate 2401, buy buttons 2450,
				// header 2491, title and close button 2492, so scrolling rows pass under the
				// header.
				m_Plate.GetComponent<Canvas>().sortingOrder = 2490;

				/// Plate Header
				m_Header = new GameObject("Header");
				m_Header.AddComponent<SpriteRenderer>();
				m_Header.GetComponent<SpriteRenderer>().flipY = true;
				m_Header.GetComponent<SpriteRenderer>().sortingOrder = 2491;
				m_Header.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_header", typeof(Sprite)) as Sprite;
				m_Header.transform.SetParent(m_Plate.transform, false);
				vPos = m_Header.transform.localPosition;
				vPos.x = cx;
				// The header's top edge sits at y 0. Layout y grows down the screen, which is why
				// sprites use flipY and texts use a -1 Y scale.
				vPos.y = m_Header.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
				m_Header.transform.localPosition = vPos;

				/// Plate Background
				m_Bg = new GameObject("Bg");
				m_Bg.AddComponent<SpriteRenderer>();
				m_Bg.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_xrayshop_backdrop", typeof(Sprite)) as Sprite;
				m_Bg.GetComponent<SpriteRenderer>().flipY = true;
				m_Bg.GetComponent<SpriteRenderer>().sortingOrder = 2400;
				m_Bg.transform.SetParent(m_Plate.transform, false);
				vPos = m_Bg.transform.localPosition;
				vPos.x = cx;
				vPos.y = cy + m_Header.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
				m_Bg.transform.localPosition = vPos;
				vPos.x = vPos.z = 1f;
				// Stretches the backdrop to fill the view below the header: with view height 1280,
				// header 100 and backdrop 590, the scale is (1280 - 100) / 590 = 2.
				vPos.y = (GameMaster.s_Instance.GetViewHeight() - m_Header.GetComponent<SpriteRenderer>().sprite.rect.height) / m_Bg.GetComponent<SpriteRenderer>().sprite.rect.height;
				m_Bg.transform.localScale = vPos;

				/// Plate Title
				m_Title = new GameObject("Title");
				m_Title.AddComponent<Canvas>();
				m_Title.GetComponent<Canvas>().overrideSorting = true;
				m_Title.GetComponent<Canvas>().sortingOrder = 2492;
				m_Title.AddComponent<Text>();
				m_Title.GetComponent<Text>().font = GameMaster.s_Instance.m_BigFont;
				m_Title.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
				m_Title.GetComponent<Text>().fontSize = 40;
				m_Title.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
				vPos = m_Title.GetComponent<Text>().rectTransform.pivot;
				vPos.y = 1f;
				// With the pivot at the top, y 26 below places the text's top edge.
				m_Title.GetComponent<Text>().rectTransform.pivot = vPos;
				m_Title.transform.SetParent(m_Plate.transform, false);
				vPos = m_Title.transform.localPosition;
				vPos.x = cx;
				vPos.y = 26f;
				m_Title.transform.localPosition = vPos;
				vPos.x = vPos.z = 1f;
				vPos.y = -1f;
				m_Title.transform.localScale = vPos;
				m_Title.GetComponent<Text>().text = "BUY X-RAY BUCKS";
				m_Title.GetComponent<Canvas>().overrideSorting = true;

				/// Icons
				for (int i = 0; i < 7; i++) {
						GameObject obj = new GameObject("Icon");
						obj.AddComponent<SpriteRenderer>();
						obj.GetComponent<SpriteRenderer>().flipY = true;
						obj.GetComponent<SpriteRenderer>().sortingOrder = 2401;
						obj.GetComponent<SpriteRenderer>().sprite = m_hInAppBucks;
						obj.transform.SetParent(m_Plate.transform, false);
						vPos = obj.transform.localPosition;
						vPos.x = cx - 120;
						vPos.y = ITEM_Y_START + ITEM_Y_SPACING * i - 146 + obj.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
						obj.transform.localPosition = vPos;
						m_aIcons[i] = obj;

						/// Description
						obj = new GameObject("Description");
						obj.AddComponent<Text>();
						obj.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallFont;
						obj.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
						obj.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
						obj.GetComponent<Text>().supportRichText = true;
						obj.GetComponent<Text>().fontSize = 28;
						obj.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
						obj.GetComponent<Text>().color = s_Black;
						vPos = obj.GetComponent<Text>().rectTransform.pivot;
						vPos.y = 1f;
						obj.GetComponent<Text>().rectTransform.pivot = vPos;
						obj.transform.SetParent(m_Plate.transform, false);
						vPos = obj.transform.localPosition;
						vPos.x = cx + 110;
						vPos.y = ITEM_Y_START + ITEM_Y_SPACING * i + 142;
						obj.transform.localPosition = vPos;
						vPos.x = vPos.z = 1f;
						vPos.y = -1f;
						obj.transform.localScale = vPos;
						m_aDescriptions[i] = obj;
						// Purchaser.s_aProducts needs at least 7 entries here.
						obj.GetComponent<Text>().text = Purchaser.s_aProducts[i].m_szDescription;
				}

				/// TapJoy
				for (int i = 0; i < 3; i++) {
						GameObject obj = new GameObject("AdIcon_" + i);
						obj.AddComponent<SpriteRenderer>();
						obj.GetComponent<SpriteRenderer>().flipY = true;
						obj.GetComponent<SpriteRenderer>().flipX = (i == 2);
						obj.GetComponent<SpriteRenderer>().sortingOrder = 2401;
						obj.GetComponent<SpriteRenderer>().sprite = i == 1 ? m_hTapJoyPlateMid : m_hTapJoyPlateEdge;
						obj.transform.SetParent(m_Plate.transform, false);
						vPos = obj.transform.localPosition;
						vPos.x = (cx + (-266 + 266 * i));
						vPos.y = 0;
						obj.transform.localPosition = vPos;
						if (i == 1)
						{
							vPos.x = vPos.y = vPos.z = 1f;
							vPos.y = 1f;
							// Stretches the middle piece to 500 pixels wide: a 50-pixel-wide
							// sprite gets an x scale of 10.
							vPos.x = 500f/m_hTapJoyPlateMid.rect.width;
							obj.transform.localScale = vPos;
						}
						m_aAdIcons[i] = obj;
				}

				/// Description
				m_AdDescription = new GameObject("AdDescription");
				m_AdDescription.AddComponent<Text>();
				m_AdDescription.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallFont;
				m_AdDescription.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
				m_AdDescription.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
				m_AdDescription.GetComponent<Text>().supportRichText = true;
				m_AdDescription.GetComponent<Text>().fontSize = 28;
				m_AdDescription.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
				m_AdDescription.GetComponent<Text>().color = new Color(0.0588235294117647f, 0.26666666666666665f, 0.0588235294117647f, 1.0f);
				vPos = m_AdDescription.GetComponent<Text>().rectTransform.pivot;
				vPos.y = 1f;
				m_AdDescription.GetComponent<Text>().rectTransform.pivot = vPos;
				m_AdDescription.transform.SetParent(m_Plate.transform, false);
				vPos = m_AdDescription.transform.localPosition;
				vPos.x = cx;
				vPos.y = 0.0f;
				m_AdDescription.transform.localPosition = vPos;
				vPos.x = vPos.z = 1f;
				vPos.y = -1f;
				m_AdDescription.transform.localScale = vPos;
				m_AdDescription.GetComponent<Text>().text = "View an advertisment\nand get Free X-Ray Bucks!";

				// The close button sits in the header band at cx+272, y 48, on the same top layer
				// as the title.
				MenuItemBaseData qbid = new MenuItemBaseData((int)eItemID.IID_QUIT, "menu/menu_closebutton", s_White, false, cx + 272, 48, 0, 0, 28, 2492);

				// The initial y values step by ITEM_Y_SPACING from 250; OnTick overrides them by
				// slot index, so the FREE button moves to the first row at 250.
				MenuItemBaseData bid1 = new MenuItemBaseData((int)eItemID.IID_BUY_1, "menu/xrayshop_inapppurchasebuy", s_White, false, cx, 250, 0, 0, 122, 2450);
				MenuItemBaseData bid2 = new MenuItemBaseData((int)eItemID.IID_BUY_2, "menu/xrayshop_inapppurchasebuy", s_White, false, cx, 480, 0, 0, 123, 2450);
				MenuItemBaseData bid3 = new MenuItemBaseData((int)eItemID.IID_BUY_3, "menu/xrayshop_inapppurchasebuy", s_White, false, cx, 710, 0, 0, 124, 2450);
				MenuItemBaseData bid4 = new MenuItemBaseData((int)eItemID.IID_BUY_4, "menu/xrayshop_inapppurchasebuy", s_White, false, cx, 940, 0, 0, 125, 2450);
				MenuItemBaseData bid5 = new MenuItemBaseData((int)eItemID.IID_BUY_5, "menu/xrayshop_inapppurchasebuy", s_White, false, cx, 1170, 0, 0, 126, 2450);
				MenuItemBaseData bid6 = new MenuItemBaseData((int)eItemID.IID_BUY_6, "menu/xrayshop_inapppurchasebuy", s_White, false, cx, 1400, 0, 0, 127, 2450);
				MenuItemBaseData bid7 = new MenuItemBaseData((int)eItemID.IID_BUY_7, "menu/xrayshop_inapppurchasebuy", s_White, false, cx, 1630, 0, 0, 128, 2450);
				MenuItemBaseData bidFree = new MenuItemBaseData((int)eItemID.IID_BUY_FREE, "menu/xrayshop_inapppurchasebuy", s_White, false, cx, 1860, 0, 0, 111, 2450);

				Color buttonColour = new Color(132.0f / 255.0f, 75.0f / 255.0f, 13.0f / 255.0f, 1f);

				m_apBuyButtons[(int)eItemID.IID_BUY_1] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), bid1);
				// Price labels are fixed text here, separate from Purchaser's product data.
				m_apBuyButtons[(int)eItemID.IID_BUY_1].SetText(0, 10, GameMaster.s_Instance.m_BigFont, buttonColour, "$0.99");
				m_apBuyButtons[(int)eItemID.IID_BUY_1].SetTextShadow(0, 2, s_White);

				m_apBuyButtons[(int)eItemID.IID_BUY_2] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), bid2);
				m_apBuyButtons[(int)eItemID.IID_BUY_2].SetText(0, 10, GameMaster.s_Instance.m_BigFont, buttonColour, "$2.99");
				m_apBuyButtons[(int)eItemID.IID_BUY_2].SetTextShadow(0, 2, s_White);

				m_apBuyButtons[(int)eItemID.IID_BUY_3] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), bid3);
				m_apBuyButtons[(int)eItemID.IID_BUY_3].SetText(0, 10, GameMaster.s_Instance.m_BigFont, buttonColour, "$4.99");
				m_apBuyButtons[(int)eItemID.IID_BUY_3].SetTextShadow(0, 2, s_White);

				m_apBuyButtons[(int)eItemID.IID_BUY_4] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), bid4);
				m_apBuyButtons[(int)eItemID.IID_BUY_4].SetText(0, 10, GameMaster.s_Instance.m_BigFont, buttonColour, "$9.99");
				m_apBuyButtons[(int)eItemID.IID_BUY_4].SetTextShadow(0, 2, s_White);

				m_apBuyButtons[(int)eItemID.IID_BUY_5] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), bid5);
				m_apBuyButtons[(int)eItemID.IID_BUY_5].SetText(0, 10, GameMaster.s_Instance.m_BigFont, buttonColour, "$19.99");
				m_apBuyButtons[(int)eItemID.IID_BUY_5].SetTextShadow(0, 2, s_White);

				m_apBuyButtons[(int)eItemID.IID_BUY_6] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), bid6);
				m_apBuyButtons[(int)eItemID.IID_BUY_6].SetText(0, 10, GameMaster.s_Instance.m_BigFont, buttonColour, "$49.99");
				m_apBuyButtons[(int)eItemID.IID_BUY_6].SetTextShadow(0, 2, s_White);

				m_apBuyButtons[(int)eItemID.IID_BUY_7] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), bid7);
				m_apBuyButtons[(int)eItemID.IID_BUY_7].SetText(0, 10, GameMaster.s_Instance.m_BigFont, buttonColour, "$99.99");
				m_apBuyButtons[(int)eItemID.IID_BUY_7].SetTextShadow(0, 2, s_White);

				// Stored in slot 0, so OnTick puts it in the first row under the ad plate and
				// skips it in the transaction-in-progress check.
				m_apBuyButtons[0] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), bidFree);
				m_apBuyButtons[0].SetText(0, 10, GameMaster.s_Instance.m_BigFont, buttonColour, "FREE!");
				m_apBuyButtons[0].SetTextShadow(0, 2, s_White);

				// Eight rows: FREE plus seven products.
				m_nBuyButtons = 8;

				// The close button is not stored; it is only reached through its IID_QUIT ID.
				AddMenuItem(new MenuButtonItem(), qbid);

				/// Hide menu
				m_Plate.SetActive(false);
				m_FadePlate.SetActive(false);

				return true;
		}
		
		/// <summary>
		/// Closes the page the same way as the close button.
		/// </summary>
		public void					Done()
		{
				m_Manager.ClearTutorialPage(0, true);
		}

		/// <summary>
		/// Each paid ID starts a purchase only when canMakePurchase returns true; otherwise the tap
		/// does nothing.
		/// </summary>
		public override void		OnTouchEnd(int buttonID)
		{
				switch ((eItemID)buttonID)
				{
				case eItemID.IID_QUIT:
						m_Manager.ClearTutorialPage(0, true);
						break;
				case eItemID.IID_BUY_1:
						if (Purchaser.s_Instance.canMakePurchase())
								Purchaser.s_Instance.BuyProduct(0);
						break;
				case eItemID.IID_BUY_2:
						if (Purchaser.s_Instance.canMakePurchase())
								Purchaser.s_Instance.BuyProduct(1);
						break;
				case eItemID.IID_BUY_3:
						if (Purchaser.s_Instance.canMakePurchase())
								Purchaser.s_Instance.BuyProduct(2);
						break;
				case eItemID.IID_BUY_4:
						if (Purchaser.s_Instance.canMakePurchase())
								Purchaser.s_Instance.BuyProduct(3);
						break;
				case eItemID.IID_BUY_5:
						if (Purchaser.s_Instance.canMakePurchase())
								Purchaser.s_Instance.BuyProduct(4);
						break;
				case eItemID.IID_BUY_6:
						if (Purchaser.s_Instance.canMakePurchase())
								Purchaser.s_Instance.BuyProduct(5);
						break;
				case eItemID.IID_BUY_7:
						if (Purchaser.s_Instance.canMakePurchase())
								Purchaser.s_Instance.BuyProduct(6);
						break;
				case eItemID.IID_BUY_FREE:
						// Music is paused before the ad and restarted in OnRewardGranted. Clearing
						// the slot stops the same ad being shown twice and disables the button
						// until a new ad arrives.
						if (m_aAds[0] != null)
						{
								GameMaster.s_Instance.PauseMusic();
								AdColony.Ads.ShowAd(m_aAds[0]);
								m_aAds[0] = null;
						}
						break;
				}
		}

		public override void		OnTouch(float fTimeStep, List<TouchEvent> rTouch)
		{
				base.OnTouch(fTimeStep, rTouch);

				// Scrolling is handled only when m_bItemHit is false after the base pass.
				if (m_bItemHit == false)
				{
						for (int j = 0; j < rTouch.Count; j++)
						{
								// A drag starts only for touches beginning at y 172 or further
								// down the screen, and starting clears the speed samples.
								if (rTouch[j].m_event == eTouchEvent.TE_BEGIN && rTouch[j].m_pos.y >= 172)
								{
										m_StartDragY = (int)rTouch[j].m_pos.y;
										m_LastTickDragY = m_StartDragY;
										m_bDrag = true;
										m_nSamples = 0;
										m_iSampleIndex = 0;
										m_ScrollSpeed = 0;
								}

								if (m_bDrag)
								{
										if (rTouch[j].m_event == eTouchEvent.TE_MOVE || rTouch[j].m_event == eTouchEvent.TE_END)
										{
												// Delta is measured from the previous event, not
												// from the drag start. Example: events at 600 then
												// 560 give -40, so m_ScrollTop goes from -100 to
												// -140 and the rows move up 40.
												int Delta = (int)rTouch[j].m_pos.y - m_StartDragY;
												m_StartDragY = (int)rTouch[j].m_pos.y;

												m_ScrollTop += Delta;

												if (m_ScrollTop > 0)
														m_ScrollTop = 0;
												if (m_ScrollTop < m_MaxScroll)
														m_ScrollTop = m_MaxScroll;
										}
								}

								// An end event still applies its final move above before the drag
								// stops.
								if (rTouch[j].m_event == eTouchEvent.TE_CANCEL || rTouch[j].m_event == eTouchEvent.TE_END)
										m_bDrag = false;
						}
				}
		}

		public override void		OnPageEnter(MenuPage pParent)
		{
				m_bDrag = false;
				m_StartDragY = 0;
				m_LastTickDragY = 0;
				m_nSamples = 0;
				m_iSampleIndex = 0;

				// Content height is 84 + 230 * 8 + 150 = 2074, so a 1280-high view gives
				// m_MaxScroll = -794.
				m_MaxScroll = GameMaster.s_Instance.GetViewHeight() - (84 + ITEM_Y_SPACING * m_nBuyButtons + 150);

				// Content shorter than the view can't scroll.
				if (m_MaxScroll > 0)
						m_MaxScroll = 0;

				m_ScrollTop = 0;
				m_nSamples = 0;
				m_ScrollSpeed = 0;
				base.OnPageEnter(pParent);
		}

		public override void		OnTick(float fTimeStep)
		{
				// The FREE button is enabled only while an ad is cached.
				m_apBuyButtons[0].SetDisabled(m_aAds[0] == null);
				
				if (m_bDrag == false)
				{
						// Inertia after release: at a speed of -1000 and a step of 0.016, the rows
						// move 16 pixels up this tick.
						m_ScrollTop += m_ScrollSpeed * fTimeStep;

						if (m_ScrollTop > 0)
								m_ScrollTop = 0;
						if (m_ScrollTop < m_MaxScroll)
								m_ScrollTop = m_MaxScroll;

						// Decays by 5% per tick, so -1000 becomes -950 on the next tick.
						m_ScrollSpeed *= 0.95f;
				}
				else
				{
						// Speed sample: pixels moved since the last tick divided by the tick time.
						m_aScrollSpeedAcc[m_iSampleIndex] = ((m_StartDragY - m_LastTickDragY) / fTimeStep);
						m_iSampleIndex = (m_iSampleIndex + 1) & 7;
						if (m_nSamples < 8)
								m_nSamples++;
						m_ScrollSpeed = 0;
						for (int i = 0; i < m_nSamples; i++)
								m_ScrollSpeed += m_aScrollSpeedAcc[i];

						// m_nSamples is at least 1 here, so this averages the filled slots of the
						// buffer.
						m_ScrollSpeed /= m_nSamples;

						m_LastTickDragY = m_StartDragY;
				}

				// The first row's y; each later row is ITEM_Y_SPACING lower.
				int Offset = 250 + (int)m_ScrollTop;

				// Adjust ad icons
				Vector3 vPos = m_AdDescription.transform.localPosition;
				// The ad description at 130 and the plate at 210 sit above the FREE button row at
				// 250, all shifted by the scroll.
				vPos.y = 130 + (int)m_ScrollTop;
				m_AdDescription.transform.localPosition = vPos;

				for (int i = 0; i < 3; i ++)
				{
						vPos = m_aAdIcons[i].transform.localPosition;
						vPos.y = 210 + (int)m_ScrollTop;
						m_aAdIcons[i].transform.localPosition = vPos;
				}

				// Adjust buy buttons and icons
				for (int i = 0; i < m_nBuyButtons; i++)
				{
					// Paid buttons are disabled while a purchase is in progress.
					if (i != 0)
						m_apBuyButtons[i].SetDisabled(Purchaser.s_Instance.isTransactionInProgress());
					// Only y changes; x stays at the button's target x.
					m_apBuyButtons[i].SetPosition((int)m_apBuyButtons[i].GetTargetPos().x, Offset);

					/// Descriptions, icons
					if (m_aIcons[i] != null)
					{
							// Slot 7 has no icon or description, hence the null checks. Icon i
							// lands 146 above button slot i+1, offset by half its height.
							vPos = m_aIcons[i].transform.localPosition;
							vPos.y = Offset + ITEM_Y_SPACING - 146 + m_aIcons[i].GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
							m_aIcons[i].transform.localPosition = vPos;

					}

					if (m_aDescriptions[i] != null)
					{
							vPos = m_aDescriptions[i].transform.localPosition;
							vPos.y = Offset + ITEM_Y_SPACING - 146;
							m_aDescriptions[i].transform.localPosition = vPos;
					}

					Offset += ITEM_Y_SPACING;
				}

				base.OnTick(fTimeStep);
		}

		/// <summary>
		/// A non-zero fade sets the plate's alpha and shows it; zero hides it.
		/// </summary>
		public override void		SetFade(float fFade)
		{
				if (fFade != 0.0f)
				{
						Color	col = m_FadePlate.GetComponent<SpriteRenderer>().color;
						col.a = fFade;
						m_FadePlate.GetComponent<SpriteRenderer>().color = col;
						m_FadePlate.SetActive(true);
				}
				else
						m_FadePlate.SetActive(false);
		}

		/// <summary>
		/// Moves the page down by fTime view heights: 0 leaves it in place, and 0.5 with a 1280
		/// view puts it at y 640.
		/// </summary>
		public override void		SetWipeIn(float fTime)
		{
				Vector3	vPos = m_Plate.transform.localPosition;
				vPos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
				m_Plate.transform.localPosition = vPos;
		}

		/// <summary>
		/// Uses the same mapping as SetWipeIn, so the same fTime gives the same position.
		/// </summary>
		public override void		SetWipeOut(float fTime)
		{
				Vector3	vPos = m_Plate.transform.localPosition;
				vPos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
				m_Plate.transform.localPosition = vPos;
		}
}
