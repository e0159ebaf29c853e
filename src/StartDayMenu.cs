/*
 * Builds and runs the screen shown before a career day or a challenge mission. OnInit creates all
 * the sprites, the message text and three buttons once, under a canvas parented to the menu.
 * OnPageEnter then rearranges those same objects for whichever mode SetStartDayArgs chose.
 * Challenge mode shows a taller panel with the mission text, preset upgrades, an upgrade limiter
 * and a three-star rating; career mode shows rank, score, bucks, the player's own power-up slots
 * and an X-ray shop button. OnTick keeps the career slots and new-item badge current and requests
 * tips when no overlay wipe is running. OnTouchEnd starts the round or opens the shop or
 * mission-select overlay, and the caller must run OnInit once, then SetStartDayArgs, before each
 * OnPageEnter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using Facebook;
using Facebook.Unity;
using Facebook.MiniJSON;

//-----------------------------------------------------------------------------
public class StartDayMenu : MenuPage
{
    //==================================================================================================
    private		enum eItemID
    {
        /// <summary>
        /// These integer values are passed as button ids to MenuItemBaseData in OnInit and come
        /// back as buttonID in OnTouchEnd, so both places must use the same members.
        /// </summary>
        IID_START_DAY						        ,
        IID_INFO_BOX						        ,
        IID_XRAY_SHOP						        ,
        IID_MISSION_SELECT                          ,
    };
    /// <summary>
    /// Assigned only by GetInstance; a page built directly with the public constructor is not
    /// stored here.
    /// </summary>
    public      static      StartDayMenu            s_Instance              = null;

    /// <summary>
    /// Selects the layout: true for a challenge mission, false for a career day. OnPageEnter,
    /// OnTouchEnd and OnTick all read it.
    /// </summary>
    private     bool                                m_bChallenge            = false;
    /// <summary>
    /// Not used for layout; it is only forwarded to StartDay when the round begins.
    /// </summary>
    private     bool                                m_bReplay               = false;
    private     int                                 m_iLevel                = 0;
    /// <summary>
    /// In challenge mode this is the mission index within the airport's list, and in career mode
    /// the zero-based day. Both are shown to the player plus one.
    /// </summary>
    private     int                                 m_iDay                  = 0;
    /// <summary>
    /// Indexes Airport.s_aAirports and is the first index into the challenge mission table.
    /// </summary>
    private     int                                 m_iAirport              = 0;

    /// <summary>
    /// Frame drawn in a challenge slot whose preset upgrade is IID_NONE.
    /// </summary>
    private     Sprite                              m_hEmptyUpgrade         = null;
    private     Sprite                              m_hDivider              = null;
    private     Sprite                              m_hUpgradeLimiter       = null;
    /// <summary>
    /// Indexed by digit value, so the tens and units lookups in OnPageEnter need a limiter between
    /// 0 and 99.
    /// </summary>
    private     Sprite[]                            m_ahUpgradeLimiterDigits= new Sprite[10];
    private     Sprite[]                            m_ahUpgradeLimiterGauge = new Sprite[7];

    private     Sprite                              m_hEmptyStar            = null;
    private     Sprite                              m_hLitStar              = null;
    private     Sprite                              m_hPerfect              = null;

    /// <summary>
    /// Kept so OnPageEnter can remove the shop button for challenges and add it back for career
    /// days.
    /// </summary>
    private     MenuButtonItem                      m_pXrayShop             = null;
    /// <summary>
    /// Kept so that each entry can move it and change its caption for the current mode.
    /// </summary>
    private     MenuButtonItem                      m_pStart                = null;

    /// <summary>
    /// Mission currently on show; it is null in career mode.
    /// </summary>
    private     sChallengeMission                   m_pChallengeMission     = null;

    private     GameObject                          m_BG                    = null;
    private     GameObject                          m_BGBottom              = null;
    private     GameObject                          m_Agents                = null;

    /// <summary>
    /// Panel frame made of top and bottom caps plus a middle piece that OnPageEnter stretches to
    /// the height each mode needs.
    /// </summary>
    private     GameObject                          m_PlateTop              = null;
    private     GameObject                          m_PlateMid              = null;
    private     GameObject                          m_PlateBottom           = null;

    /// <summary>
    /// Half-transparent black, used for button captions and for unearned rating stars.
    /// </summary>
    private     Color                               m_BlackHalfOpaque       = new Color( 0.0f, 0.0f, 0.0f, 0.5f );

    private     GameObject                          m_Message               = null;
    private     GameObject                          m_NewBadge              = null;
    private     GameObject                          m_Divider               = null;

    /// <summary>
    /// Four slot icons in a row 96 units apart; in challenge mode the fourth becomes the limiter
    /// frame.
    /// </summary>
    private     GameObject[]                        m_aPowerUpSlot          = new GameObject[4];
    private     GameObject                          m_UpgradeLimiterDigit1  = null;
    private     GameObject                          m_UpgradeLimiterDigit2  = null;
    private     GameObject                          m_UpgradeLimiterGauge   = null;

    /// <summary>
    /// Three rating stars, lit from the left up to the earned rating.
    /// </summary>
    private     GameObject[]                        m_aShields              = new GameObject[3];

    private     GameObject                          m_Perfect               = null;

    //==================================================================================================
    public StartDayMenu() : base()
    {
    }

    //-----------------------------------------------------------------------------
    public static StartDayMenu      GetInstance     ()
    {
        // Created lazily on the first call and reused afterwards.
        if ( s_Instance == null ) s_Instance = new StartDayMenu();
        return s_Instance;
    }

    //-----------------------------------------------------------------------------
    public void                     SetStartDayArgs ( bool bChallenge, int iLevel, int iDay, bool bReplay, int iAirport )
    {
        // Only stores the values. Nothing on screen changes until OnPageEnter reads them, so call
        // this before entering the page.
        m_bChallenge    = bChallenge;
        m_iLevel    = iLevel;
        m_iDay      = iDay;
        m_bReplay   = bReplay;
        m_iAirport  = iAirport;
    }

    //-----------------------------------------------------------------------------
    public      void                SetReplay       (bool bReplay)
    {
        // Changes just the replay flag and keeps the mode, level, day and airport from the last
        // SetStartDayArgs call.
        m_bReplay = bReplay;
    }

    //-----------------------------------------------------------------------------
    public      override        void            OnPageEnter         ( MenuPage pParent )
    {
        // Half the view size. Every position below is an offset from this centre; for example, a
        // 1080-wide view gives iCX 540.
        int iCX = GameMaster.s_Instance.GetViewWidth () >> 1;
        int iCY = GameMaster.s_Instance.GetViewHeight() >> 1;

        // Set before the career message below reads GetCurrentAirport().
        GameMaster.s_Instance.SetCurrentAirportId(m_iAirport);

        {
            // The art is swapped for each airport on every entry, while the objects themselves are
            // built only once in OnInit.
            m_BG   .GetComponent<SpriteRenderer>().sprite = Airport.s_aAirports[m_iAirport].m_hDayBackdrop;
            m_BGBottom.GetComponent<SpriteRenderer>().sprite = Airport.s_aAirports[m_iAirport].m_hBackdropBottom;
            m_Agents.GetComponent<SpriteRenderer>().sprite = Airport.s_aAirports[m_iAirport].m_hMenuAgents;
        }

        if ( m_bChallenge )
		{
            // Looked up by airport first and then by m_iDay, so m_iDay must be a valid mission
            // index for that airport.
            m_pChallengeMission = ChallengeMission.s_aChallengeMissions[m_iAirport][m_iDay];

            // The goal uses the N0 format, which adds thousands separators and drops decimals, so
            // a value of 12000 shows as 12,000 in a culture that uses commas.
            m_Message.GetComponent<Text>().text = string.Format( "<size=40>MISSION {0}</size>\n\n\n{1}\n<color=#ff0000ff>Departure Time Goal: {2:N0} points</color>", m_iDay+1, m_pChallengeMission.m_pszDescription, m_pChallengeMission.m_PerfectOnTimeBonus );

            // Keeps the button's x but moves it to iCY + 400 instead of the career iCY + 224, so
            // it clears the taller panel.
            m_pStart.SetPosition    ( ( int )m_pStart.GetTargetPos().x, iCY + 400 );
            m_pStart.SetText        ( 0, 30, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "START MISSION" );

            {
                // The bottom cap moves to iCY + 306 to close the taller challenge panel.
                Vector3 vPos            = m_PlateBottom.transform.localPosition;
                        vPos.y          = iCY + 306;
                m_PlateBottom.transform.localPosition = vPos;
            }

            {
                Vector3 vPos            = m_PlateMid.transform.localPosition;
                        vPos.y          = iCY + 120;
                m_PlateMid.transform.localPosition = vPos;

                Vector3 vScale          = m_PlateMid.transform.localScale;
                        // The scale is the target height divided by the sprite's pixel height, so
                        // the middle piece spans 344 units whatever the art size. A 43-pixel
                        // sprite, for example, gets a scale of 8.
                        vScale.y        = 344.0f / m_PlateMid.GetComponent<SpriteRenderer>().sprite.rect.height;
                m_PlateMid.transform.localScale    = vScale;
            }

            // The new-item badge belongs to the shop button, which challenges do not offer.
            m_NewBadge.SetActive( false );

            m_Divider.SetActive( true );

            // The gauge appears only for a positive limiter and the tens digit only from 10 up.
            // The units digit is switched on in every challenge, so a limiter of 0 still shows a 0
            // beside no gauge.
            m_UpgradeLimiterGauge.SetActive( m_pChallengeMission.m_UpgradeLimiter > 0 );
            m_UpgradeLimiterDigit1.SetActive( m_pChallengeMission.m_UpgradeLimiter > 9 );
            // For example, a limiter of 12 picks digit sprites 1 and 2 and shows both. A limiter
            // of 7 gets a tens sprite of 0 that stays hidden, and only the 7 is shown.
            m_UpgradeLimiterDigit1.GetComponent<SpriteRenderer>().sprite = m_ahUpgradeLimiterDigits[ m_pChallengeMission.m_UpgradeLimiter / 10 ];
            m_UpgradeLimiterDigit2.SetActive( true );
            m_UpgradeLimiterDigit2.GetComponent<SpriteRenderer>().sprite = m_ahUpgradeLimiterDigits[ m_pChallengeMission.m_UpgradeLimiter % 10 ];

            // The slots sit at iCX - 144, - 48, + 48 and + 144. The first three show the mission's
            // preset upgrade icons, or the empty frame where none is set.
            for( int i = 0; i < 4; i++ )
            {
                Vector3 vPos= m_aPowerUpSlot[i].transform.localPosition;
                        vPos.x = iCX - 96 - 48 + 96 * i;
                        vPos.y = iCY + 270;

                if ( i < 3 )
                    m_aPowerUpSlot[i].GetComponent<SpriteRenderer>().sprite = ( m_pChallengeMission.m_aUpgrades[i] != ePowerUps.IID_NONE ) ? XRayShopMenu.s_Instance.GetPowerup( m_pChallengeMission.m_aUpgrades[i] ).m_hUpgradeIcon : m_hEmptyUpgrade;
                else
                {
                    // The fourth slot becomes the limiter frame and is shifted 2 units in y. The
                    // gauge and digits placed in OnInit, at about iCX + 114 to + 165, sit over it.
                    m_aPowerUpSlot[i].GetComponent<SpriteRenderer>().sprite = m_hUpgradeLimiter;
                    vPos.y-= 2;
                }

                m_aPowerUpSlot[i].transform.localPosition = vPos;
            }


            // The rating value lights that many stars from the left in white and leaves the rest
            // in half-transparent black. For example, a rating of 2 lights stars 0 and 1.
            int iRating = GameMaster.s_Instance.GetRating( true, m_iAirport, m_iDay );
            for( int i = 0; i < 3; i++ )
            {
                m_aShields[i].GetComponent<SpriteRenderer>().enabled = true;
                m_aShields[i].GetComponent<SpriteRenderer>().sprite = ( iRating > i ) ? m_hLitStar : m_hEmptyStar;
                m_aShields[i].GetComponent<SpriteRenderer>().color  = ( iRating > i ) ? s_White : m_BlackHalfOpaque;

            }
            // The perfect mark appears only at the full rating of 3.
            m_Perfect.GetComponent<SpriteRenderer>().enabled = ( iRating == 3 );

        }
        else
		{
            // Cleared so that a mission from an earlier challenge entry does not stay set in
            // career mode.
            m_pChallengeMission = null;

            m_pStart.SetPosition    ( ( int )m_pStart.GetTargetPos().x, iCY + 224 );
            m_pStart.SetText        ( 0, 30, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "START DAY" );

            // For level 4 the day line leaves out the "of N" total, and GetNumDaysInLevel is not
            // called.
            if ( m_iLevel == 4 )
            {
                m_Message.GetComponent<Text>().text = string.Format( "<size=40>RANK: {0}</size>\nHigh Score: {1:N0}\nX-Ray bucks: {2:N0}\nAirport: {3}\nDay {4}", GameMaster.s_Instance.GetLevelName( m_iLevel ), GameMaster.s_Instance.GetHighScore(), GameMaster.s_Instance.GetWallet().GetBucks(), GameMaster.s_Instance.GetCurrentAirport().m_pszName, m_iDay+1 );
            }
            else
            {
                m_Message.GetComponent<Text>().text = string.Format( "<size=40>RANK: {0}</size>\nHigh Score: {1:N0}\nX-Ray bucks: {2:N0}\nAirport: {3}\nDay {4} of {5}", GameMaster.s_Instance.GetLevelName( m_iLevel ), GameMaster.s_Instance.GetHighScore(), GameMaster.s_Instance.GetWallet().GetBucks(), GameMaster.s_Instance.GetCurrentAirport().m_pszName, m_iDay+1, GameMaster.s_Instance.GetNumDaysInLevel(m_iLevel) );
            }

            {
                // The career panel is shorter: the bottom cap moves to iCY + 130 and the middle
                // piece is stretched to 184 units at iCY + 22.
                Vector3 vPos            = m_PlateBottom.transform.localPosition;
                        vPos.y          = iCY + 130;
                m_PlateBottom.transform.localPosition = vPos;
            }

            {
                Vector3 vPos            = m_PlateMid.transform.localPosition;
                        vPos.y          = iCY + 22;
                m_PlateMid.transform.localPosition = vPos;

                Vector3 vScale          = m_PlateMid.transform.localScale;
                        vScale.y        = 184.0f / m_PlateMid.GetComponent<SpriteRenderer>().sprite.rect.height;
                m_PlateMid.transform.localScale    = vScale;
            }


            // Uses the same x positions as the challenge row but sits lower, at iCY + 400. All
            // four slots, the fourth included, show the player's own power-ups. An empty slot gets
            // a null sprite and draws nothing, instead of the empty frame.
            for( int i = 0; i < 4; i++ )
            {
                Vector3 vPos= m_aPowerUpSlot[i].transform.localPosition;
                        vPos.x = iCX - 96 - 48 + 96 * i;
                        vPos.y = iCY + 400;

                m_aPowerUpSlot[i].transform.localPosition = vPos;
                m_aPowerUpSlot[i].GetComponent<SpriteRenderer>().sprite = ( GameMaster.s_Instance.GetPowerupInSlot( i ) != ePowerUps.IID_NONE ) ? XRayShopMenu.s_Instance.GetPowerup( GameMaster.s_Instance.GetPowerupInSlot( i ) ).m_hUpgradeIcon : null;
            }

            // The challenge-only pieces are hidden explicitly because these objects persist
            // between entries, and an earlier challenge entry may have switched them on.
            m_Divider.SetActive( false );
            m_UpgradeLimiterGauge.SetActive( false );
            m_UpgradeLimiterDigit1.SetActive( false );
            m_UpgradeLimiterDigit2.SetActive( false );

            for( int i = 0; i < 3; i++ )
            {
                m_aShields[i].GetComponent<SpriteRenderer>().enabled = false;
            }
            m_Perfect.GetComponent<SpriteRenderer>().enabled = false;
        }

        // The level is pushed to GameMaster on every entry, in both modes.
        GameMaster.s_Instance.SetCurrentLevel   ( m_iLevel );

        // The button is always removed and then re-added only for career days, so a challenge
        // entry that follows a career entry drops the shop button.
        RemoveItem      ( m_pXrayShop );
        if ( !m_bChallenge ) InsertItem      ( m_pXrayShop, null, true );

        // The base entry runs last, after every item and sprite has been placed for the mode.
        base.OnPageEnter( pParent );
    }

    //-----------------------------------------------------------------------------
    public      override        bool            OnInit      ()
    {
        // The same centre point that OnPageEnter uses, so the positions set here and there share
        // one origin.
        int iCX = GameMaster.s_Instance.GetViewWidth () >> 1;
        int iCY = GameMaster.s_Instance.GetViewHeight() >> 1;

        // Every sprite is loaded once here. The "as" cast gives null for a missing asset, and a
        // renderer holding that null draws nothing.
        m_hEmptyUpgrade         = Resources.Load("Sprites/menu/xrayshop_emptyupgrade"  , typeof(Sprite)) as Sprite;
        m_hDivider              = Resources.Load("Sprites/menu/menu_divider"           , typeof(Sprite)) as Sprite;
        m_hUpgradeLimiter       = Resources.Load("Sprites/menu/scanner_limiter"        , typeof(Sprite)) as Sprite;
        // Digit sprites are stored at the index of the digit they show, which the division and
        // modulo lookups in OnPageEnter rely on.
        m_ahUpgradeLimiterDigits[0]=Resources.Load("Sprites/menu/scanner_limiternumber0", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[1]=Resources.Load("Sprites/menu/scanner_limiternumber1", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[2]=Resources.Load("Sprites/menu/scanner_limiternumber2", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[3]=Resources.Load("Sprites/menu/scanner_limiternumber3", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[4]=Resources.Load("Sprites/menu/scanner_limiternumber4", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[5]=Resources.Load("Sprites/menu/scanner_limiternumber5", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[6]=Resources.Load("Sprites/menu/scanner_limiternumber6", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[7]=Resources.Load("Sprites/menu/scanner_limiternumber7", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[8]=Resources.Load("Sprites/menu/scanner_limiternumber8", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[9]=Resources.Load("Sprites/menu/scanner_limiternumber9", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[0]=Resources.Load("Sprites/menu/scanner_limiterguage1", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[1]=Resources.Load("Sprites/menu/scanner_limiterguage2", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[2]=Resources.Load("Sprites/menu/scanner_limiterguage3", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[3]=Resources.Load("Sprites/menu/scanner_limiterguage4", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[4]=Resources.Load("Sprites/menu/scanner_limiterguage5", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[5]=Resources.Load("Sprites/menu/scanner_limiterguage6", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[6]=Resources.Load("Sprites/menu/scanner_limiterguage7", typeof(Sprite)) as Sprite;

        m_hEmptyStar            = Resources.Load("Sprites/menu/menu_ratingstar_small_empty"  , typeof(Sprite)) as Sprite;
        m_hLitStar              = Resources.Load("Sprites/menu_ratingstar_small"             , typeof(Sprite)) as Sprite;
        m_hPerfect              = Resources.Load("Sprites/menu/menu_perfect_small"           , typeof(Sprite)) as Sprite;

        // Root canvas for the whole page. overrideSorting makes it sort by its own order of 1890,
        // and children are parented with worldPositionStays false, so their local positions are
        // exactly the offsets given.
        m_Plate                 = new GameObject( "StartDayMenu" );
        m_Plate.AddComponent<Canvas>();
        m_Plate.transform.SetParent( m_Manager.GetMenuParent().transform, false );
        m_Plate.transform.localPosition     = s_vZero;
        m_Plate.transform.localScale        = s_vOne;
        m_Plate.GetComponent<Canvas>().overrideSorting     = true;
        m_Plate.GetComponent<Canvas>().sortingOrder        = 1890;


        // Every sprite child sets flipY. Sorting orders stack them: backdrops 1800, agents 1810,
        // frame 1815, divider and stars 1820, perfect mark 1825, buttons 1850, slots and badge
        // 1860, limiter parts 1865.
        m_BG                        = new GameObject( "BG" );
        m_BG.AddComponent<SpriteRenderer>();
        m_BG.GetComponent<SpriteRenderer>().flipY = true;
        m_BG.GetComponent<SpriteRenderer>().sortingOrder = 1800;
        m_BG.transform.SetParent( m_Plate.transform, false );
        m_BG.transform.localPosition        = new Vector3( iCX, iCY - 322, 0 );
        m_BG.transform.localScale           = new Vector3( 2.0f, 2.0f, 0.0f );

        m_BGBottom                        = new GameObject( "BGBottom" );
        m_BGBottom.AddComponent<SpriteRenderer>();
        m_BGBottom.GetComponent<SpriteRenderer>().flipY = true;
        m_BGBottom.GetComponent<SpriteRenderer>().sortingOrder = 1800;
        m_BGBottom.transform.SetParent( m_Plate.transform, false );
        m_BGBottom.transform.localPosition        = new Vector3( iCX, iCY + 280, 0 );
        m_BGBottom.transform.localScale           = new Vector3( 2.0f, 18.0f, 0.0f );

        m_Agents                        = new GameObject( "Agents" );
        m_Agents.AddComponent<SpriteRenderer>();
        m_Agents.GetComponent<SpriteRenderer>().flipY = true;
        m_Agents.GetComponent<SpriteRenderer>().sortingOrder = 1810;
        m_Agents.transform.SetParent( m_Plate.transform, false );
        m_Agents.transform.localPosition        = new Vector3( iCX, iCY - 248 + 19 - 32, 0 );

        m_Divider                 = new GameObject( "Divider" );
        m_Divider.AddComponent<SpriteRenderer>();
        m_Divider.GetComponent<SpriteRenderer>().flipY = true;
        m_Divider.GetComponent<SpriteRenderer>().sortingOrder = 1820;
        m_Divider.GetComponent<SpriteRenderer>().sprite = m_hDivider;
        m_Divider.transform.SetParent( m_Plate.transform, false );
        m_Divider.transform.localPosition = new Vector3( iCX, iCY + 220, 0 );

        m_PlateTop                 = new GameObject( "PlateTop" );
        m_PlateTop.AddComponent<SpriteRenderer>();
        m_PlateTop.GetComponent<SpriteRenderer>().flipY = true;
        m_PlateTop.GetComponent<SpriteRenderer>().sortingOrder = 1815;
        m_PlateTop.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_t", typeof(Sprite)) as Sprite;
        m_PlateTop.transform.SetParent( m_Plate.transform, false );
        // All three frame pieces start at iCY - 68. OnPageEnter later moves the bottom and middle
        // pieces for each mode, while the top stays level with the message text.
        m_PlateTop.transform.localPosition = new Vector3( iCX, iCY - 68, 0 );

        m_PlateBottom                 = new GameObject( "PlateBottom" );
        m_PlateBottom.AddComponent<SpriteRenderer>();
        m_PlateBottom.GetComponent<SpriteRenderer>().flipY = true;
        m_PlateBottom.GetComponent<SpriteRenderer>().sortingOrder = 1815;
        m_PlateBottom.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_b", typeof(Sprite)) as Sprite;
        m_PlateBottom.transform.SetParent( m_Plate.transform, false );
        m_PlateBottom.transform.localPosition = new Vector3( iCX, iCY - 68, 0 );

        m_PlateMid                 = new GameObject( "PlateMid" );
        m_PlateMid.AddComponent<SpriteRenderer>();
        m_PlateMid.GetComponent<SpriteRenderer>().flipY = true;
        m_PlateMid.GetComponent<SpriteRenderer>().sortingOrder = 1815;
        m_PlateMid.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_m", typeof(Sprite)) as Sprite;
        m_PlateMid.transform.SetParent( m_Plate.transform, false );
        m_PlateMid.transform.localPosition = new Vector3( iCX, iCY - 68, 0 );
        
        // The starting row matches the career layout, and OnPageEnter repositions it on every
        // entry.
        for( int i = 0; i < 4; i++ )
        {
            m_aPowerUpSlot[i]           = new GameObject( "PowerUp_" + i );
            m_aPowerUpSlot[i].AddComponent<SpriteRenderer>();
            m_aPowerUpSlot[i].GetComponent<SpriteRenderer>().flipY = true;
            m_aPowerUpSlot[i].GetComponent<SpriteRenderer>().sortingOrder = 1860;
            m_aPowerUpSlot[i].transform.SetParent( m_Plate.transform, false );
            m_aPowerUpSlot[i].transform.localPosition = new Vector3( iCX - 96 - 48 + 96 * i, iCY + 400, 0 );
        }

        {
            // The gauge permanently shows its last frame. It sits at iCX + 114, with the digits at
            // iCX + 139 and + 165, all around the fourth slot at iCX + 144.
            m_UpgradeLimiterGauge           = new GameObject( "UpgradeLimiterGauge" );
            m_UpgradeLimiterGauge.AddComponent<SpriteRenderer>();
            m_UpgradeLimiterGauge.GetComponent<SpriteRenderer>().flipY = true;
            m_UpgradeLimiterGauge.GetComponent<SpriteRenderer>().sortingOrder = 1865;
            m_UpgradeLimiterGauge.GetComponent<SpriteRenderer>().sprite = m_ahUpgradeLimiterGauge[6]; 
            m_UpgradeLimiterGauge.transform.SetParent( m_Plate.transform, false );
            m_UpgradeLimiterGauge.transform.localPosition = new Vector3( iCX - 96 - 48 + 288 - 30, iCY + 276, 0 );

            m_UpgradeLimiterDigit1          = new GameObject( "UpgradeLimiterDigit1" );
            m_UpgradeLimiterDigit1.AddComponent<SpriteRenderer>();
            m_UpgradeLimiterDigit1.GetComponent<SpriteRenderer>().flipY = true;
            m_UpgradeLimiterDigit1.GetComponent<SpriteRenderer>().sortingOrder = 1865;
            m_UpgradeLimiterDigit1.transform.SetParent( m_Plate.transform, false );
            m_UpgradeLimiterDigit1.transform.localPosition = new Vector3( iCX - 96 - 48 + 288 - 5, iCY + 276, 0 );

            m_UpgradeLimiterDigit2          = new GameObject( "UpgradeLimiterDigit2" );
            m_UpgradeLimiterDigit2.AddComponent<SpriteRenderer>();
            m_UpgradeLimiterDigit2.GetComponent<SpriteRenderer>().flipY = true;
            m_UpgradeLimiterDigit2.GetComponent<SpriteRenderer>().sortingOrder = 1865;
            m_UpgradeLimiterDigit2.transform.SetParent( m_Plate.transform, false );
            m_UpgradeLimiterDigit2.transform.localPosition = new Vector3( iCX - 96 - 48 + 288 + 21, iCY + 276, 0 );
        }

        // The stars sit at iCX - 60, iCX and iCX + 60, and the middle one shares its spot with the
        // perfect mark.
        for( int i = 0; i < 3; i++ )
        {
            m_aShields[i] = new GameObject( "Shield" );
            m_aShields[i].AddComponent<SpriteRenderer>();
            m_aShields[i].GetComponent<SpriteRenderer>().flipY = true;
            m_aShields[i].GetComponent<SpriteRenderer>().sortingOrder = 1820;
            m_aShields[i].GetComponent<SpriteRenderer>().sprite = m_hEmptyStar;
            m_aShields[i].GetComponent<SpriteRenderer>().color  = m_BlackHalfOpaque;
            m_aShields[i].transform.SetParent( m_Plate.transform, false );
            m_aShields[i].transform.localPosition = new Vector3( iCX - 60 + 60 * i, iCY + 6, 0 );
        }

        {
            m_Perfect               = new GameObject( "Perfect" );
            m_Perfect.AddComponent<SpriteRenderer>();
            m_Perfect.GetComponent<SpriteRenderer>().flipY = true;
            m_Perfect.GetComponent<SpriteRenderer>().sortingOrder = 1825;
            m_Perfect.GetComponent<SpriteRenderer>().sprite = m_hPerfect;
            m_Perfect.GetComponent<SpriteRenderer>().color  = s_White;
            m_Perfect.transform.SetParent( m_Plate.transform, false );
            m_Perfect.transform.localPosition = new Vector3( iCX, iCY + 6, 0 );
        }

        m_Message               = new GameObject( "Message" );
        m_Message.AddComponent<Text>();
        m_Message.GetComponent<Text>().font                         = GameMaster.s_Instance.m_SmallFont;
        m_Message.GetComponent<Text>().horizontalOverflow           = HorizontalWrapMode.Wrap;
        m_Message.GetComponent<Text>().verticalOverflow             = VerticalWrapMode.Overflow;
        m_Message.GetComponent<Text>().fontSize                     = 28;
        m_Message.GetComponent<Text>().supportRichText              = true;
        m_Message.GetComponent<Text>().color                        = new Color( 0, 0, 0, 1 );
        m_Message.GetComponent<Text>().alignment                    = TextAnchor.UpperCenter;
        {
            // The pivot is moved to the top edge, so the text block hangs from its position and
            // longer messages grow in one direction only.
            Vector3 vPivot = m_Message.GetComponent<Text>().rectTransform.pivot;
            vPivot.y = 1.0f;
            m_Message.GetComponent<Text>().rectTransform.pivot = vPivot;

        }
        // The width is fixed at 496 so lines wrap there. Vertical overflow lets extra lines run
        // past the rect instead of being cut off.
        m_Message.GetComponent<Text>().rectTransform.SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, 496 );
        m_Message.transform.SetParent( m_Plate.transform, false );
        m_Message.transform.localPosition               = new Vector3( iCX, iCY - 68, 0 );
        // Mirrored in y to match the flipped sprites around it.
        m_Message.transform.localScale                  = new Vector3( 1.0f, -1.0f, 1.0f );

        m_NewBadge                  = new GameObject( "NewBadge" );
        m_NewBadge.AddComponent<SpriteRenderer>();
        m_NewBadge.GetComponent<SpriteRenderer>().flipY = true;
        m_NewBadge.GetComponent<SpriteRenderer>().sortingOrder = 1860;
        m_NewBadge.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_newbadge", typeof(Sprite)) as Sprite;
        m_NewBadge.transform.SetParent( m_Plate.transform, false );
        m_NewBadge.transform.localPosition = new Vector3( iCX - 220, iCY + 304, 0 );

        int iY;

        iY = iCY - 94;
        // The mission-select button sits at the top left of the panel, at iCX - 226 and iCY - 94.
        // Its id is the value OnTouchEnd switches on.
        MenuItemBaseData        xSwitch                 = new MenuItemBaseData( ( int )eItemID.IID_MISSION_SELECT, "menu/menu_switchairport", new Color( 1, 1, 1, 1 ),  false, iCX - 226, iY, 0, 0, 114, 1850 );

        iY = iCY + 224;
        // This y is the career position; OnPageEnter moves the button again for each mode.
        MenuItemBaseData        xButtonStart            = new MenuItemBaseData( ( int )eItemID.IID_START_DAY, "menu/menu_tallbutton_green" , new Color( 1, 1, 1, 1 ),  false, iCX, iY, 0, 0, 39, 1850 );

        iY = iCY + 368;
        MenuItemBaseData        xButtonXRayShop         = new MenuItemBaseData( ( int )eItemID.IID_XRAY_SHOP, "menu/menu_xrayshopbutton" , new Color( 1, 1, 1, 1 ),  false, iCX, iY, 0, 0, 40, 1850 );

        m_pStart                =(MenuButtonItem)AddMenuItem( new MenuButtonItem(), xButtonStart );
        // This caption is overwritten on every entry with START DAY or START MISSION.
        m_pStart.SetText        ( 0, 30, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "START DAY" );
        m_pStart.SetTextShadow  ( 0, 2, new Color( 1, 1, 1, 0.5f ) );

        m_pXrayShop             =(MenuButtonItem)AddMenuItem( new MenuButtonItem(), xButtonXRayShop );

        // Unlike the start and shop buttons, this one is not kept in a field and is never changed
        // after creation.
        AddMenuItem( new MenuButtonItem(), xSwitch );

        m_Plate.SetActive( false );

        return true;
    }

    //-----------------------------------------------------------------------------
    public      override        void            OnTouchEnd      ( int buttonID )
    {
        // Ids that match no case fall through with no effect.
        switch( buttonID )
        {
            case ( int )eItemID.IID_START_DAY           :
            {
                // The steps run in order: the music stops, the round starts with the stored
                // arguments, and the game is unpaused. Then the in-game page becomes the static
                // page before the menu is exited.
                GameMaster.s_Instance.StopMusic();
                GameMaster.s_Instance.StartDay( m_iLevel, m_iDay, m_bChallenge, m_bReplay );
                GameMaster.s_Instance.Pause( false );

		        m_Manager.SetStaticPage     ( IngameMenu.s_Instance );
                m_Manager.ExitMenu          ( buttonID );		
            }
            break;
            case ( int )eItemID.IID_XRAY_SHOP           :
            {
                // The shop opens as an overlay on top of this page. OnTick refreshes the slots, so
                // purchases show up without re-entering.
                m_Manager.SetOverlayPage    ( XRayShopMenu.s_Instance );
            }
            break;
            case ( int )eItemID.IID_MISSION_SELECT      :
            {
                // Mission select also opens as an overlay, which can lead back here with new
                // arguments.
                m_Manager.SetOverlayPage    ( MissionSelectMenu.s_Instance );
            }
            break;
        }
    }

    //-----------------------------------------------------------------------------
    public      override        void            OnTick      ( float fTimeStep )
    {
        // Tips are requested only while no overlay wipe is running. The bucks tip applies in both
        // modes whenever the wallet holds 5000 or more.
        if ( m_Manager.GetOverlayState() == eWipeState.WS_IDLE )
        {
            // No eTutorialId names the bucks tip; 12 is a career tip id no other tip uses.
            if ( GameMaster.s_Instance.GetWallet().GetBucks() >= 5000 )
                Tutorial.s_Instance.InitTutorial(   12, "TIP", "<size=40><color=#4d4da1ff>X-RAY BUCKS</color></size>\n\nYou have earned\nsome Xray bucks!\n \nGo to the X-ray shop to buy\n the SUPER X-RAY upgrade.\n \n<color=#ff0000ff>You are going to need it!</color>", 10, false, false, false );

            // In challenge mode this tip is requested on every idle tick, with the
            // TID_CHALLENGE_MISSION id.
            if ( m_bChallenge )
                Tutorial.s_Instance.InitTutorial(   (int)eTutorialId.TID_CHALLENGE_MISSION, "TIP", "<size=40>CHALLENGES</size>\n\n\nChallenge missions are special.\nYour upgrades are picked for you,\nand the passenger combinations\ncan be extra tricky!", 28, false, false, false );
        }

        // Career slots and the badge are refreshed every tick so that shop purchases appear at
        // once. Challenge slots are left alone because they show the mission's fixed upgrades.
        if ( !m_bChallenge )
        {
            m_NewBadge.SetActive( XRayShopMenu.GetCanBuySomething() );
            // Uses the same icon choice as the career layout in OnPageEnter, with a null sprite
            // for an empty slot.
            for( int i = 0; i < 4; i++ )
                m_aPowerUpSlot[i].GetComponent<SpriteRenderer>().sprite = ( GameMaster.s_Instance.GetPowerupInSlot( i ) != ePowerUps.IID_NONE ) ? XRayShopMenu.s_Instance.GetPowerup( GameMaster.s_Instance.GetPowerupInSlot( i ) ).m_hUpgradeIcon : null;
        }

        // The base tick runs after this page's own updates.
        base.OnTick( fTimeStep );
    }

    //-----------------------------------------------------------------------------
    public      override        void            OnRender()
	{
	}
};
