/*
 * Builds the scene objects for one log book row: a plate under the given parent holding four
 * sprite layers for the item image, new and sold badges on the first layer, a divider, and a
 * wrapping text title on its own canvas. Sprites and text are flipped vertically. All parts sort
 * relative to sortingOrder, so the badges, divider and text draw above the item layers. The item
 * sprites, title text, m_ItemId and m_SellButton are left unset here.
 */
using UnityEngine;
using UnityEngine.UI;


public class RenderEntry : object
{
    public RenderEntry(GameObject parent, Sprite hNewBadge, Sprite hDivider, Font font, Sprite hSoldBadge, int sortingOrder = 1900)
    {
        m_Plate = new GameObject("LogBookItem");
        m_Plate.transform.SetParent(parent.transform, false);
        for (int m=0; m<4; m++)
        {

            m_ItemLayers[m] = new GameObject("ItemLayer");
            m_ItemLayers[m].AddComponent<SpriteRenderer>();
            m_ItemLayers[m].GetComponent<SpriteRenderer>().flipY = true;
            // Layers sort at base+1 to base+4 in order; with the default 1900 that is 1901 to
            // 1904, below the overlays at 1908.
            m_ItemLayers[m].GetComponent<SpriteRenderer>().sortingOrder = sortingOrder + 1 + m;
            m_ItemLayers[m].transform.SetParent(m_Plate.transform, false);
        }

        m_NewBadge = new GameObject("NewBadge");
        m_NewBadge.AddComponent<SpriteRenderer>();
        m_NewBadge.GetComponent<SpriteRenderer>().sprite = hNewBadge;
        m_NewBadge.GetComponent<SpriteRenderer>().flipY = true;
        m_NewBadge.GetComponent<SpriteRenderer>().sortingOrder = sortingOrder + 8;
        m_NewBadge.transform.SetParent(m_ItemLayers[0].transform, false);
        Vector3 newpos = m_NewBadge.transform.localPosition;
        // Places the badge's left edge at x -250 relative to the first layer; a 60-wide badge is
        // centred at -220.
        newpos.x = ((-250.0f) + (hNewBadge.rect.width * 0.5f));
        m_NewBadge.transform.localPosition = newpos;

        m_SoldBadge = new GameObject("SoldBadge");
        m_SoldBadge.AddComponent<SpriteRenderer>();
        m_SoldBadge.GetComponent<SpriteRenderer>().sprite = hSoldBadge;
        m_SoldBadge.GetComponent<SpriteRenderer>().flipY = true;
        m_SoldBadge.GetComponent<SpriteRenderer>().sortingOrder = sortingOrder + 8;
        m_SoldBadge.transform.SetParent(m_ItemLayers[0].transform, false);
        newpos = m_SoldBadge.transform.localPosition;
        newpos.x = 175.0f;
        m_SoldBadge.transform.localPosition = newpos;

        m_Divider = new GameObject("Divider");
        m_Divider.AddComponent<SpriteRenderer>();
        m_Divider.GetComponent<SpriteRenderer>().sprite = hDivider;
        m_Divider.GetComponent<SpriteRenderer>().flipY = true;
        m_Divider.GetComponent<SpriteRenderer>().sortingOrder = sortingOrder + 8;
        m_Divider.transform.SetParent(m_Plate.transform, false);

        m_Description = new GameObject("Title");
        // The canvas with override sorting lets the text take part in sprite ordering at base+8.
        m_Description.AddComponent<Canvas>();
        m_Description.GetComponent<Canvas>().overrideSorting = true;
        m_Description.GetComponent<Canvas>().sortingOrder = sortingOrder + 8;
        m_Description.AddComponent<Text>();
        m_Description.GetComponent<Text>().font = font;
        m_Description.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Wrap;
        m_Description.GetComponent<Text>().fontSize = 28;
        m_Description.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
        // A pivot y of 1 anchors the text box at its top, so it grows downward as lines wrap at
        // the 500-unit width set below.
        newpos = m_Description.GetComponent<Text>().rectTransform.pivot;
        newpos.y = 1;
        m_Description.GetComponent<Text>().rectTransform.pivot = newpos;

        m_Description.transform.SetParent(m_Plate.transform, false);
        // newpos is reused as the scale; the y of -1 flips the text vertically like the flipped
        // sprites.
        newpos.x = newpos.z = 1.0f;
        newpos.y = -1.0f;
        m_Description.transform.localScale = newpos;
        m_Description.GetComponent<Text>().rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 500.0f);
        m_Description.GetComponent<Canvas>().overrideSorting = true;

    }

    public int m_ItemId;

    public GameObject m_Plate;
    public GameObject m_NewBadge;
    public GameObject m_Description;
    public GameObject m_SoldBadge;

    public GameObject m_Divider;

    public MenuButtonItem m_SellButton;

    public GameObject[] m_ItemLayers = new GameObject[4];
}
