/*
 * Holds the data for one shop entry: identifiers, price as a number and as display text, and icon
 * and text strings. Sprite and button fields are assigned separately.
 */
using System;
using UnityEngine;

public class sShopSlot
{
	public int m_Type;

	public int m_AnalyticsButtonId;

	public int m_ItemId;

	public int m_ButtonId;

	public string m_pszDisplayPrice;

	public int m_Price;

	public string m_pszIconName;

	public string m_pszTitle;

	public string m_pszDescription;

	public bool m_bFlipX;

	public Sprite m_hBg;

	public Sprite m_hUpgradeBox;

	public Sprite m_hUpgradePart;

	public Sprite m_hUpgradeIcon;

	public Sprite m_hStylePack;

	public Sprite m_hAirport;

	public MenuButtonItem m_pBuyButton;

	public Sprite m_pIcon;

	/// <summary>
	/// Copies the nine arguments. m_bFlipX stays false, and all sprite and button fields stay null
	/// after construction.
	/// </summary>
	public sShopSlot(int Type, int AnalyticsButtonId, int ItemId, int ButtonId, string pszDisplayPrice, int Price, string pszIconName, string pszTitle, string pszDescription)
	{
		this.m_Type = Type;
		this.m_AnalyticsButtonId = AnalyticsButtonId;
		this.m_ItemId = ItemId;
		this.m_ButtonId = ButtonId;
		this.m_pszDisplayPrice = pszDisplayPrice;
		this.m_Price = Price;
		this.m_pszIconName = pszIconName;
		this.m_pszTitle = pszTitle;
		this.m_pszDescription = pszDescription;
	}
}
