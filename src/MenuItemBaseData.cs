/*
 * Holds the construction data for one menu item: the box sprite, id, tint, drop-shadow flag,
 * position, size, analytics id, sort order and an optional UserData object. When width or height
 * is 0, it is taken from the sprite's rectangle.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuItemBaseData
{
    public Sprite hBox;

    public int itemId;

    public Color color;

    public bool bDropShadow;

    public int x;

    public int y;

    public int width;

    public int height;

    public int m_AnalyticsButtonId;

    public int sortOrder;

    /// <summary>
    /// Always null after construction. Callers assign it afterward, and subclasses cast it in
    /// OnInit, for example to sButtonExtraInfo or sCooldownExtraInfo.
    /// </summary>
    public object UserData;

    public MenuItemBaseData(int _id, string pBoxName, Color _color, bool _bDropShadow, int _x, int _y, int _w = 0, int _h = 0, int analyticsButtonId = 0,int _sortOrder = 0)
    {
        this.color = _color;
        this.bDropShadow = _bDropShadow;
        this.x = _x;
        this.y = _y;
        this.width = _w;
        this.height = _h;
        this.m_AnalyticsButtonId = analyticsButtonId;

        // Loads from the Resources "Sprites/" folder. A zero width or height then needs the sprite
        // to exist, or reading its rect fails.
        hBox = Resources.Load("Sprites/" + pBoxName, typeof(Sprite)) as Sprite;

		itemId = _id;

		// A 0 size falls back to the sprite's size. For example, a 64 by 32 sprite with _w = 0 and
		// _h = 20 gives 64 by 20.
		width  = _w == 0 ? (int)hBox.rect.width  : _w;
		height = _h == 0 ? (int)hBox.rect.height : _h;
		sortOrder = _sortOrder;
        UserData = null;
    }

    public MenuItemBaseData(int _id, Sprite _hBox, Color _color, bool _bDropShadow, int _x, int _y, int _w = 0, int _h = 0, int analyticsButtonId = 0, int _sortOrder = 0)
    {
        this.hBox = _hBox;
        this.color = _color;
        this.bDropShadow = _bDropShadow;
        this.x = _x;
        this.y = _y;
        this.width = _w;
        this.height = _h;
        this.m_AnalyticsButtonId = analyticsButtonId;
        
        itemId = _id;

        width = _w == 0 ? (int)hBox.rect.width : _w;
        height = _h == 0 ? (int)hBox.rect.height : _h;
        sortOrder = _sortOrder;
        UserData = null;
    }

    public int GetPosX()
    {
        return x;
    }

    public int GetPosY()
    {
        return y;
    }

    public int GetWidth()
    {
        return width;
    }

    public int GetHeight()
    {
        return height;
    }

    public int GetItemID()
    {
        return itemId;
    }

    public int GetAnalyticsButtonId()
    {
        return m_AnalyticsButtonId;
    }
}
