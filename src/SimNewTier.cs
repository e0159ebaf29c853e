/*
 * Builds an overlay page announcing a newly reached tier, with one continue button. OnInit must
 * run first: it finds the scene objects, lays them out around the view centre, adds the button and
 * hides both plates. OnPageEnter then writes the current tier into the message before the base
 * page takes over. SetFade shows or hides the backdrop, and the wipe methods slide the plate
 * vertically. GetInstance lazily creates one shared instance.
 */
using UnityEngine;

public class SimNewTier : MenuPage
{
    private enum eItemID
    {
        IID_CONTINUE = 0
    }

    public SimNewTier()
    {
    }

    public override void OnPageEnter(MenuPage pParent)
    {
        GameMaster pMaster = GameMaster.s_Instance;
        // The tier is read from GetSimLevel on every entry, so the text stays current. m_Message
        // is only assigned in OnInit, so OnInit must have run before this.
        this.m_Message.GetComponent<UnityEngine.UI.Text>().text = "<size=36>CONGRATULATIONS</size>\n\nYOU HAVE REACHED TIER " + pMaster.GetSimLevel() + "\n \nYOU MAY RETURN TO TIERS YOU\nHAVE ALREADY COMPLETED AT ANY TIME\nTO TRY AND EARN MORE STARS.";
        base.OnPageEnter(pParent);
    }

    public override bool OnInit()
    {
        // Shifting right by one halves the view size, so a width of 1024 gives a centre x of 512.
        int iCenterX = GameMaster.s_Instance.GetViewWidth() >> 1;
        int iCenterY = GameMaster.s_Instance.GetViewHeight() >> 1;
        this.m_Plate = GameObject.Find("SimNewTier");
        Vector3 vector;
        vector = new Vector3();
        this.m_FadePlate = GameObject.Find("SimNewTierFadePlate");
        vector.x = (float)iCenterX;
        vector.y = (float)iCenterY;
        this.m_FadePlate.transform.localPosition = vector;
        vector.x = (float)GameMaster.s_Instance.GetViewWidth();
        vector.y = (float)GameMaster.s_Instance.GetViewHeight();
        this.m_FadePlate.transform.localScale = vector;
        GameObject gameObject = GameObject.Find("SimNewTier/PlateHeader");
        vector.x = (float)iCenterX;
        vector.y = (float)(iCenterY - 160);
        gameObject.transform.localPosition = vector;
        gameObject = GameObject.Find("SimNewTier/PlateBody");
        vector.x = (float)iCenterX;
        vector.y = (float)(iCenterY + 178);
        gameObject.transform.localPosition = vector;
        vector.x = vector.z = 1f;
        // Dividing the 374 target height by the sprite's pixel height makes the body 374 units
        // tall for any source sprite; a 187-pixel sprite gets a y scale of 2.
        vector.y = 374f / gameObject.GetComponent<SpriteRenderer>().sprite.rect.height;
        gameObject.transform.localScale = vector;
        gameObject = GameObject.Find("SimNewTier/PlateBottom");
        vector.x = (float)iCenterX;
        // The bottom plate sits 178 + 167 + 15 = 360 below the centre.
        vector.y = (float)(iCenterY + 178 + 167 + 15);
        gameObject.transform.localPosition = vector;
        this.m_Message = GameObject.Find("SimNewTier/Message");
        vector.x = (float)iCenterX;
        // This places the message at 178 - 187 + 20 = 11 below the centre.
        vector.y = (float)(iCenterY + 178 - 187 + 20);
        this.m_Message.transform.localPosition = vector;
        int iButtonY = iCenterY - 228;
        // The button ends up at centre - 228 + 502, which is 274 below the centre.
        iButtonY += 502;
        MenuItemBaseData buttonData = new MenuItemBaseData((int)eItemID.IID_CONTINUE, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_CONTINUE_BUTTON], MenuPage.s_White, false, iCenterX, iButtonY, 0, 0, 0, 5050);
        this.m_pContinueButton = (MenuButtonItem)this.AddMenuItem(new MenuButtonItem(), buttonData);
        this.m_pContinueButton.SetText(0, 28, GameMaster.s_Instance.m_BigSimFont, MenuPage.s_White, "CONTINUE");
        this.m_pContinueButton.SetTextShadow(0, 2, MenuPage.s_Black);
        // Both plates start hidden after layout. SetFade reactivates the backdrop when it gets a
        // nonzero fade.
        this.m_Plate.SetActive(false);
        this.m_FadePlate.SetActive(false);
        return true;
    }

    public override void OnTouchEnd(int buttonID)
    {
        if (buttonID == (int)eItemID.IID_CONTINUE)
        {
            this.m_Manager.ClearOverlayPage(0);
            return;
        }
    }

    public override void SetFade(float fFade)
    {
        // A zero fade deactivates the backdrop instead of drawing it fully transparent.
        if (fFade != 0f)
        {
            Color color = this.m_FadePlate.GetComponent<SpriteRenderer>().color;
            color.a = fFade;
            this.m_FadePlate.GetComponent<SpriteRenderer>().color = color;
            this.m_FadePlate.SetActive(true);
            return;
        }
        this.m_FadePlate.SetActive(false);
    }

    public override void SetWipeIn(float fTime)
    {
        Vector3 localPosition = this.m_Plate.transform.localPosition;
        // The plate's y is view height times fTime, so a height of 768 with fTime 0.5 gives 384.
        // SetWipeOut uses the same mapping.
        localPosition.y = (float)GameMaster.s_Instance.GetViewHeight() * fTime;
        this.m_Plate.transform.localPosition = localPosition;
    }

    public override void SetWipeOut(float fTime)
    {
        Vector3 localPosition = this.m_Plate.transform.localPosition;
        localPosition.y = (float)GameMaster.s_Instance.GetViewHeight() * fTime;
        this.m_Plate.transform.localPosition = localPosition;
    }

    public static SimNewTier GetInstance()
    {
        if (SimNewTier.s_Instance == null)
        {
            SimNewTier.s_Instance = new SimNewTier();
        }
        return SimNewTier.s_Instance;
    }

    public static SimNewTier s_Instance = null;

    private MenuButtonItem m_pContinueButton;

    private GameObject m_Message;
}
