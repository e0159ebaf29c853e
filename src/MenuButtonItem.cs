/*
 * Turns a menu item into a push button with a caption, a drop-shadow caption, selected and
 * disabled looks and a timed shine animation. OnInit builds two hidden Text objects under the
 * plate, and SetText and SetTextShadow fill in and show them. Touch begin and end move the plate
 * up and back down by 4 units, play a sound and pass the touch on to the base item, but only while
 * the button is enabled. PlayShine arms a frame counter that OnTick advances, and OnRender eases
 * the hit rectangle toward its target position.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MenuButtonItem : MenuEffectItem
{

    /// <summary>
    /// Tracks whether the plate currently carries the 4-unit press lift, so the lift is added and
    /// removed exactly once.
    /// </summary>
    private enum eButtonState
    {
        BS_RELEASED,
        BS_PRESSED
    }

    private static Color s_White = new Color(1f, 1f, 1f, 1f);

    private static Color s_GreyHalfOpaque = new Color(0.5f, 0.5f, 0.5f, 0.5f);

    /// <summary>
    /// Tint used for both the sprite and the caption while the button is disabled.
    /// </summary>
    protected static Color s_Grey = new Color(0.4f, 0.4f, 0.4f, 1f);

    private bool m_bSelected = false;

    private Sprite m_hSelectedGfx;

    private float m_fShadowSize;

    private float m_fSize;

    private float m_fSourceSize;

    private float m_fSourceShadowSize;

    private float m_fTargetSize;

    private float m_fTargetShadowSize;

    private eButtonState m_buttonState;

    private bool m_bDisabled;

    private int m_fontId;

    /// <summary>
    /// Last caption colour given to SetText; SetDisabled restores it when the button is enabled
    /// again.
    /// </summary>
    private Color m_TextABGR;

    private string m_szText;

    private int m_txtLocX;

    private int m_txtLocY;

    private Color m_TextShadowABGR;

    private int m_TextShadowX;

    private int m_TextShadowY;

    /// <summary>
    /// Current shine frame, 0 to 12, matching the 13 sprites in m_ahShine.
    /// </summary>
    private int m_iShineFrame;

    private float m_fShineTimer;

    /// <summary>
    /// Loops still to play; OnTick stops the shine when this reaches 0.
    /// </summary>
    private int m_nShineLoops;

    private bool m_bShine;

    /// <summary>
    /// Filled by InitShine with one sprite per frame.
    /// </summary>
    private Sprite[] m_ahShine = new Sprite[13];

    private GameObject  m_Text;

    private GameObject m_TextShadow;

    private List<GameObject> m_lChildren;

    public MenuButtonItem()
    {
        m_fontId = -1;
        m_TextShadowABGR = new Color(0f, 0f, 0f, 0f);
        m_buttonState = eButtonState.BS_RELEASED;
        m_bSelected = false;
        m_bDisabled = false;
        m_bShine = false;
    }

    public override void OnTouchBegin(int x, int y)
    {
        if (!m_bDisabled)
        {
            // The check stops a second begin without an end from stacking the lift, so the plate
            // never rises by more than 4 units.
            if (m_buttonState != eButtonState.BS_PRESSED)
            {
                var newPOS = m_Plate.transform.localPosition;
                newPOS.y += 4;
                m_Plate.transform.localPosition = newPOS;
            }

            m_buttonState = eButtonState.BS_PRESSED;
            base.OnTouchBegin(x, y);

            // The sound plays on every enabled touch begin, even when the button was already
            // pressed.
            GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_PUSH_BUTTON);
            
        }
    }

    public override void OnTouchMove(int x, int y)
    {
        if (!m_bDisabled)
        {
            base.OnTouchMove(x, y);
        }
    }

    public override void OnTouchEnd(int x, int y)
    {
        if (!m_bDisabled)
        {
            // The plate is lowered only if it was raised, so a release without a press leaves it
            // in place.
            if (m_buttonState != eButtonState.BS_RELEASED)
            {
                var newPOS = m_Plate.transform.localPosition;
                newPOS.y -= 4;
                m_Plate.transform.localPosition = newPOS;
            }

            GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_RELEASE_BUTTON);

            m_buttonState = eButtonState.BS_RELEASED;

            base.OnTouchEnd(x, y);
        }
    }

    public override bool OnInit(MenuItemBaseData UserData)
    {
        // Extra info is read before base.OnInit. A non-null UserData must be an sButtonExtraInfo
        // or the cast throws.
        m_bSelectalbleByMove = false;
        if (UserData.UserData != null)
        {
            sButtonExtraInfo extraInfo = (sButtonExtraInfo)UserData.UserData;
            m_bSelectalbleByMove = extraInfo.m_bSelectableByMove;
        }

        m_fSize = 1f;
        m_fTargetSize = 1f;
        m_fTargetShadowSize = 1f;
        m_fShadowSize = 1f;
        m_fSourceSize = m_fSize;
        m_fSourceShadowSize = m_fTargetShadowSize;
        m_buttonState = eButtonState.BS_RELEASED;

        base.OnInit(UserData);

        // The text objects are created after base.OnInit because they are parented to m_Plate.
        // Both stay disabled until SetText or SetTextShadow shows them.
        m_TextShadow = new GameObject("TextShadow");
        m_TextShadow.AddComponent<Text>();
        m_TextShadow.GetComponent<Text>().enabled = false;
        m_TextShadow.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
        m_TextShadow.GetComponent<Text>().alignment = TextAnchor.UpperCenter;

        Vector3 pivot = m_TextShadow.GetComponent<Text>().rectTransform.pivot;
        pivot.y = 1;
        m_TextShadow.GetComponent<Text>().rectTransform.pivot = pivot;
        m_TextShadow.transform.SetParent(m_Plate.transform, false);

        // The pivot vector is reused as a scale of (1, -1, 1), which mirrors the text vertically
        // under the plate.
        pivot.x = 1;
        pivot.y = -1;
        pivot.z = 1;
        m_TextShadow.transform.localScale = pivot;

        m_Text = new GameObject("Text");
        m_Text.AddComponent<Text>();
        m_Text.GetComponent<Text>().enabled = false;
        m_Text.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
        m_Text.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
        pivot = m_Text.GetComponent<Text>().rectTransform.pivot;
        pivot.y = 1;
        m_Text.GetComponent<Text>().rectTransform.pivot = pivot;

        m_Text.transform.SetParent(m_Plate.transform, false);

        pivot.x = 1;
        pivot.y = -1;
        pivot.z = 1;
        m_Text.transform.localScale = pivot;
        return true;
    }

    public override void OnTick(float fTimeStep)
    {
        base.OnTick(fTimeStep);

        // Each frame lasts 0.05 s and a loop has 13 frames. PlayShine(2) therefore runs 0.65 s per
        // loop and stops after about 1.3 s.
        if (m_bShine)
        {
            m_fShineTimer += fTimeStep;

            if (m_fShineTimer >= 0.05f)
            {
                // Subtracting instead of zeroing carries leftover time into the next frame, so
                // frame timing doesn't drift.
                m_fShineTimer -= 0.05f;
                m_iShineFrame++;

                if (m_iShineFrame > 12)
                {
                    m_iShineFrame = 0;
                    m_nShineLoops--;

                    if (m_nShineLoops <= 0)
                    {
                        m_bShine = false;
                    }
                }
            }
        }


    }

    public override void OnRender()
    {
        AngleRect rect = GetRect();
        // Moves 10% of the remaining distance on each render. From 0 toward a target of 100 the
        // position goes 10, 19, 27.1 and so on.
        rect.SetPos(rect.GetPos() + (GetTargetPos() - rect.GetPos()) * 0.1f);
        rect.SetAngle(0);
    }

    public void SetText(int x, int y, Font font,Color color, string pszText)
    {
        var ObjectPos = m_Text.transform.localPosition;
        ObjectPos.x = x;
        // GetExt().y is half the rect height, so the caption sits that far below the given y.
        ObjectPos.y = y - GetRect().GetExt().y;
        m_Text.transform.localPosition = ObjectPos;
        m_Text.GetComponent<Text>().font = font;
        m_Text.GetComponent<Text>().fontSize = font.fontSize;
        m_Text.GetComponent<Text>().color = color;
        m_Text.GetComponent<Text>().text = pszText;
        m_Text.GetComponent<Text>().enabled = true;

        // The shadow copies the text and font at the current shadow offset, but its colour and
        // visibility are set only by SetTextShadow.
        m_TextShadow.GetComponent<Text>().text = pszText;
        m_TextShadow.GetComponent<Text>().font = font;
        m_TextShadow.GetComponent<Text>().fontSize = font.fontSize;
        ObjectPos.x += m_TextShadowX;
        ObjectPos.y += m_TextShadowY;
        m_TextShadow.transform.localPosition = ObjectPos;
        m_TextABGR = color;
    }

    public void SetTextShadow(int x, int y, Color color)
    {

        // The offset is added to the caption's current position. The text is copied from the
        // caption, so SetText should come first.
        var ObjectPos = m_Text.transform.localPosition;
        ObjectPos.x += x;
        ObjectPos.y += y;

        m_TextShadowX = x;
        m_TextShadowY = y;
        m_TextShadow.transform.localPosition = ObjectPos;
        m_TextShadow.GetComponent<Text>().font = m_Text.GetComponent<Text>().font;
        m_TextShadow.GetComponent<Text>().fontSize = m_Text.GetComponent<Text>().fontSize;
        m_TextShadow.GetComponent<Text>().color = color;
        m_TextShadow.GetComponent<Text>().text = m_Text.GetComponent<Text>().text;
        m_TextShadow.GetComponent<Text>().enabled = true;
    }

    public void SetTextAlign(TextAnchor align)
    {
        m_Text.GetComponent<Text>().alignment = align;
        m_TextShadow.GetComponent<Text>().alignment = align;
    }

    public void SetSelectedGfx(Sprite hGfx)
    {
        m_hSelectedGfx = hGfx;
    }

    public void SetSelected(bool bSelected)
    {
        m_bSelected = bSelected;

        m_Image.GetComponent<SpriteRenderer>().sprite = bSelected ? m_hSelectedGfx : m_hGfx;
    }

    public bool isSelected()
    {
        return m_bSelected;
    }

    public override void SetDisabled(bool bDisabled)
    {
        m_bDisabled = bDisabled;

        // Enabling restores m_color on the sprite and the SetText colour on the caption.
        m_Image.GetComponent<SpriteRenderer>().color = bDisabled ? s_Grey : m_color;

        if(m_Text != null)
        {
            m_Text.GetComponent<Text>().color = bDisabled ? s_Grey : m_TextABGR;
        }
    }

    public override void SetPosition(int x, int y)
    {
        base.SetPosition(x, y);
        // Keeps the press lift after a move by putting the plate at m_vecPos.y + 4 while pressed.
        if (m_buttonState == eButtonState.BS_PRESSED)
        {
            var newPOS = m_Plate.transform.localPosition;
            newPOS.y = m_vecPos.y + 4;
            m_Plate.transform.localPosition = newPOS;
        }
        
    }

    public void InitShine(string pszBaseName)
    {
        for (int i = 0; i < 13; i++)
        {
            // Names are the base name without leading slashes plus a two-digit index. For example,
            // "/shine" loads "Sprites/shine_00" through "Sprites/shine_12".
            m_ahShine[i] = Resources.Load("Sprites/" + string.Format("{0}_{1:D2}", pszBaseName.TrimStart('/'), i), typeof(Sprite)) as Sprite;
        }
    }

    public void PlayShine(int nLoops)
    {
        m_iShineFrame = 0;
        m_fShineTimer = 0f;

        // A loop count of 0 or less leaves the shine off.
        m_bShine = nLoops > 0 ? true : false;
        m_nShineLoops = nLoops;
    }

    public void AddChild(GameObject child)
    {
        // Children are parented to the plate, so they move with the press lift.
        child.transform.SetParent(m_Plate.transform, false);
        

        if (m_lChildren == null)
        {
            m_lChildren = new List<GameObject>();
        }

        m_lChildren.Add(child);
    }

    public GameObject GetChild(int i)
    {
        // Returns null before any AddChild. An index out of range throws from the list.
        return m_lChildren != null ? m_lChildren[i] : null;
    }

}
