/*
 * Runs up to four menu pages at once: a current page that can be replaced or pushed with a
 * horizontal slide, an overlay and a tutorial page that slide and fade in on top, and a static
 * page. Each animated layer has its own state, timer and 0.25 second duration. Tick advances the
 * timers, applies slide and fade values, and calls OnExit and swaps pages when a wipe ends.
 * OnTouch routes input to the topmost idle layer, so pages receive no touches while they animate.
 * AddPage runs a page's one-time Init; the Set and Push methods do not.
 */
using System.Collections.Generic;
using UnityEngine;



//------------------------------------------------------
public class MenuManager
{
    private Sprite              m_hFadeShadow;
    /// <summary>
    /// Set by ExitMenu and ClearOverlayPage and read when the current page's WS_WIPENEW or the
    /// overlay's WS_WIPEBACK finishes; PushPage leaves it as it was.
    /// </summary>
    private int                 m_userDataExitMenu;
    private int                 m_tutorialDataExitMenu;
   
    private float               m_fWipeTime;
    private float               m_fWipeMaxTime;
    /// <summary>
    /// In WS_WIPEIN the timer counts down to 0. In WS_WIPENEW it counts up to the maximum, and then
    /// m_CurrentPage is swapped for m_NewPage.
    /// </summary>
    private eWipeState          m_eWipeState;

    private MenuPage            m_CurrentPage;
    private MenuPage            m_NewPage;
    /// <summary>
    /// Receives touches only while no current, overlay or tutorial page is set.
    /// </summary>
    private MenuPage            m_StaticPage;

    private Matrix4x4           m_matScreen;

    private MenuPage            m_OverlayPage;
    private float               m_fOverlayWipeTime;
    private float               m_fOverlayWipeMaxTime;
    private eWipeState          m_eOverlayState;

    private MenuPage            m_TutorialPage;
    private float               m_fTutorialWipeTime;
    private float               m_fTutorialWipeMaxTime;
    private eWipeState          m_eTutorialState;

    /// <summary>
    /// Found by name in the constructor; null if the scene has no object with that name.
    /// </summary>
    private GameObject          m_MenuParent = null;

    public MenuManager()
    {
        m_eWipeState            = eWipeState.WS_IDLE;
        m_fWipeTime             = 0;
        m_fWipeMaxTime          = 0.25f; // 1/4 of a second
        m_fOverlayWipeTime      = 0;
        m_fOverlayWipeMaxTime   = 0.25f; // 1/4 of a second
        m_eOverlayState         = eWipeState.WS_IDLE;
        m_CurrentPage           = null;

        m_fTutorialWipeTime     = 0;
        m_fTutorialWipeMaxTime  = 0.25f; // 1/4 of a second
        m_eTutorialState        = eWipeState.WS_IDLE;
        m_TutorialPage          = null;

        m_NewPage               = null;
        m_StaticPage            = null;

        m_matScreen             = Matrix4x4.identity;

        m_hFadeShadow = Resources.Load("Sprites/menu/menu_pageshadow", typeof(Sprite)) as Sprite;

        m_MenuParent = GameObject.Find("MenuContainer");
    }

    public void PlayButtonPress()
    {
        GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_PUSH_BUTTON);
    }

    public void PlayButtonRelease()
    {
        GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_RELEASE_BUTTON);
    }

    /// <summary>
    /// With bWipe, the page starts two view widths to the right and transparent, and Tick slides it
    /// to 0 with fade 0.5. Without bWipe, it appears at once at fade 0.5 and takes touches
    /// immediately.
    /// </summary>
    public void SetTutorialPage( MenuPage Page, bool bWipe)
    {
        Page.m_Manager = this;    
        m_TutorialPage = Page;

        if(bWipe)
        {
            m_TutorialPage.SetWipeIn(2);
            m_TutorialPage.SetFade(0);
            m_eTutorialState = eWipeState.WS_WIPENEW;
        }
        else 
        {
            m_TutorialPage.SetWipeIn(0);
            m_TutorialPage.SetFade(0.5f);
            m_eTutorialState = eWipeState.WS_IDLE;
        }

        m_fTutorialWipeTime = 0;
        Page.OnPageEnter(m_CurrentPage);

        GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_SWIPE_IN);
    }

    /// <summary>
    /// The exit data is stored until the wipe-out finishes, when Tick passes it to OnExit and drops
    /// the page. With bWipe false the state goes to idle and the page exits and is dropped at once.
    /// </summary>
    public void ClearTutorialPage( int userData, bool bWipe)
    {
        if(m_TutorialPage != null)
        {
            GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_SWIPE_OUT);
            m_tutorialDataExitMenu = userData;
            m_eTutorialState = (bWipe ? eWipeState.WS_WIPEBACK : eWipeState.WS_IDLE);

            if(!bWipe)
            {
                MenuPage Page = m_TutorialPage;
                m_TutorialPage = null;
                Page.OnExit(userData);
            }
        }
    }

    public void AddPage( MenuPage Page)
    {
        Page.m_Manager = this;
        Page.Init();        
    }

    public MenuPage GetTutorialPage()
    {
        return m_TutorialPage;
    }

    /// <summary>
    /// Any previous static page exits with code 0 before it is replaced; passing null only removes
    /// it.
    /// </summary>
    public void SetStaticPage( MenuPage Page )
    {
        if (m_StaticPage != null)
        {
            m_StaticPage.OnExit(0);
        }

        m_StaticPage = Page;

        if (Page != null)
        {
            Page.m_Manager = this;
            Page.OnPageEnter(m_CurrentPage);
        }
    }

    /// <summary>
    /// Replaces the current page at once: the old page exits with -1, and the new one is entered
    /// and placed at offset 0. With bWipe, the state becomes WS_WIPEIN for 0.25 s, during which
    /// OnTouch ignores the page; Tick moves nothing in that state. Any pending pushed page is
    /// dropped.
    /// </summary>
    public void SetPage( MenuPage Page, bool bWipe = true)
    {
        if (bWipe)
        {                   
            m_eWipeState = eWipeState.WS_WIPEIN;
            m_fWipeTime = m_fWipeMaxTime;
        }
        else
        {
            m_eWipeState = eWipeState.WS_IDLE;
        }
        
        m_NewPage = null;
        
        if(m_CurrentPage != null)
            m_CurrentPage.OnExit(-1);
        
        m_CurrentPage = Page;
        
        Page.m_Manager = this;
        Page.OnPageEnter(null);
        Page.SetWipeIn(0);
    }

    public void SetOverlayPage( MenuPage Page)
    {
        Page.m_Manager = this;
    
        m_OverlayPage = Page;

        m_eOverlayState = eWipeState.WS_WIPENEW;
        m_fOverlayWipeTime = 0;

        Page.SetWipeIn(2);
        Page.SetFade(0);
        Page.OnPageEnter(m_CurrentPage);

        GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_SWIPE_IN);
    }

    public MenuPage GetOverlayPage()    
    {
        return m_OverlayPage;
    }

    /// <summary>
    /// Only starts the wipe-back. The page stays set, and blocks touches to the current page, until
    /// Tick takes the timer below 0 and calls OnExit with userData. The timer counts down from its
    /// current value, so clearing during a wipe-in reverses from the point it reached.
    /// </summary>
    public void ClearOverlayPage(int userData)
    {
        if(m_OverlayPage != null)
        {  
            GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_SWIPE_OUT);
            m_userDataExitMenu = userData;

            m_eOverlayState = eWipeState.WS_WIPEBACK;
        }
    }

    /// <summary>
    /// Enters the new page and starts WS_WIPENEW. Tick slides the current page left and, once 0.25
    /// s have passed, exits it and makes Page current. The new page is set to offset 0 and is not
    /// animated.
    /// </summary>
    public void PushPage( MenuPage Page)
    {
        m_eWipeState = eWipeState.WS_WIPENEW;
        m_fWipeTime = 0;

        Page.m_Manager = this;
        Page.OnPageEnter(m_CurrentPage);
        
        m_NewPage = Page;
        Page.SetWipeIn(0);
        GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_SWIPE_IN);
    }

    /// <summary>
    /// Uses the same WS_WIPENEW slide as PushPage but with no next page. When the slide ends, the
    /// current page exits with userData and m_CurrentPage becomes null, which lets the static page
    /// receive touches.
    /// </summary>
    public void ExitMenu( int userData)
    {
        m_userDataExitMenu = userData;
     
        m_NewPage = null;     
        m_eWipeState = eWipeState.WS_WIPENEW;
        m_fWipeTime = 0;
    }

    /// <summary>
    /// A layer is reached only when every layer above it (tutorial, then overlay, then current) is
    /// null and its own state is WS_IDLE. Example: an overlay still wiping in blocks the current
    /// page and receives nothing itself.
    /// </summary>
    public void OnTouch( float fTimeStep, List<TouchEvent> rTouch)
    {
        if(m_OverlayPage == null && m_TutorialPage == null)
        {
            switch(m_eWipeState)
            {
                case eWipeState.WS_IDLE:
                {            
                    if(m_CurrentPage != null)
                    {
                        m_CurrentPage.OnTouch( fTimeStep, rTouch);          
                    }
                }
                break;        
                default:
                break;
            }
        }

        if(m_TutorialPage == null)
        {
            switch(m_eOverlayState)
            {
                case eWipeState.WS_IDLE:
                {
                    if(m_OverlayPage != null)
                    {
                        m_OverlayPage.OnTouch( fTimeStep, rTouch);
                    }
                }
                break; 
                default:
                break;
            }   
        }

        switch(m_eTutorialState)
        {
            case eWipeState.WS_IDLE:
            {
                if(m_TutorialPage != null)
                {
                    m_TutorialPage.OnTouch( fTimeStep, rTouch);
                }
            }
            break; 
            default:
            break;
        }


        if(m_StaticPage != null && m_OverlayPage == null && m_CurrentPage == null && m_TutorialPage == null)
        {
            m_StaticPage.OnTouch(fTimeStep, rTouch);
        }
    }

    /// <summary>
    /// Advances the main, overlay and tutorial timers in that order, then ticks whichever of those
    /// pages remain; the static page is not ticked.
    /// </summary>
    public void Tick( float fTimeStep )
    {       
        switch( m_eWipeState )
        {
            case eWipeState.WS_WIPEIN:
            {
                // This state only delays touch routing until the timer reaches 0.
                m_fWipeTime -= fTimeStep;

                if(m_fWipeTime < 0 )
                {
                    m_fWipeTime = 0;
                    m_eWipeState = eWipeState.WS_IDLE;
                }
            }
            break;

            case eWipeState.WS_WIPENEW:
            {
                m_fWipeTime += fTimeStep;

                if(m_fWipeTime > m_fWipeMaxTime)
                {
                    m_fWipeTime = m_fWipeMaxTime;
                    m_eWipeState = eWipeState.WS_IDLE;     
                    // The old page exits with the stored exit code; m_NewPage becomes current, or
                    // null after ExitMenu.
                    if(m_CurrentPage != null )
                    {
                         m_CurrentPage.OnExit(m_userDataExitMenu );
                    }
                     
                    m_CurrentPage = m_NewPage;
                    m_NewPage = null;
                }           
                else
                {
                    if(m_CurrentPage != null)
                    {
                        // With t = time/max going from 0 to 1, the offset cos(π/2·t) − 1 runs from
                        // 0 to −1, so the page slides one view width left, speeding up towards the
                        // end. Example: at 0.125 s, t = 0.5 and the offset is about −0.29.
                        m_CurrentPage.SetWipeIn( Mathf.Cos( (Mathf.PI/2.0f) * ( m_fWipeTime / m_fWipeMaxTime ) ) - 1.0f);
                    }
                }
            }
            break;

            default:
            break;
        }

        switch(m_eOverlayState)
        {
            case eWipeState.WS_WIPENEW:
            {
                m_fOverlayWipeTime += fTimeStep;

                if(m_fOverlayWipeTime > m_fOverlayWipeMaxTime)
                {
                    m_fOverlayWipeTime = m_fOverlayWipeMaxTime;
                    m_eOverlayState = eWipeState.WS_IDLE;
                }

                // Fade rises linearly from 0 to 0.5, and the offset 1 − cos(π + π·t) falls from 2
                // to 0. Example: t = 0.5 gives cos(1.5π) = 0, so the offset is 1, half the travel.
                // Because of the clamp above, the last tick writes exactly 0.5 and 0.
                m_OverlayPage.SetFade( 0.5f * ( m_fOverlayWipeTime / m_fOverlayWipeMaxTime ) ); 
                m_OverlayPage.SetWipeIn( 1 - Mathf.Cos( Mathf.PI + (Mathf.PI * ( m_fOverlayWipeTime / m_fOverlayWipeMaxTime ))));                    
            }
            break;

            case eWipeState.WS_WIPEBACK:
            {
                m_fOverlayWipeTime -= fTimeStep;

                if(m_fOverlayWipeTime < 0)
                {
                    m_fOverlayWipeTime = 0;
                    m_eOverlayState = eWipeState.WS_IDLE;

                    MenuPage Page = m_OverlayPage;

                    // The field is cleared before OnExit, so an overlay set from inside OnExit is
                    // kept.
                    m_OverlayPage = null;
                    Page.OnExit(m_userDataExitMenu);   
                }           
                else
                {
                    m_OverlayPage.SetFade( 0.5f * ( m_fOverlayWipeTime / m_fOverlayWipeMaxTime ) ); 
                    m_OverlayPage.SetWipeIn( 1 - Mathf.Cos( Mathf.PI + (Mathf.PI * ( m_fOverlayWipeTime / m_fOverlayWipeMaxTime ))));                    
                }
            }
            break;

            default:
            break;
        }

        switch(m_eTutorialState)
        {
            case eWipeState.WS_WIPENEW:
            {
                m_fTutorialWipeTime += fTimeStep;

                if(m_fTutorialWipeTime > m_fTutorialWipeMaxTime)
                {
                    m_fTutorialWipeTime = m_fTutorialWipeMaxTime;
                    m_eTutorialState = eWipeState.WS_IDLE;
                }

                m_TutorialPage.SetFade( 0.5f * ( m_fTutorialWipeTime / m_fTutorialWipeMaxTime ) ); 
                m_TutorialPage.SetWipeIn( 1 - Mathf.Cos( Mathf.PI + (Mathf.PI * ( m_fTutorialWipeTime / m_fTutorialWipeMaxTime ))));                    
            }
            break;
            case eWipeState.WS_WIPEBACK:
            {
				m_fTutorialWipeTime -= fTimeStep;

                if(m_fTutorialWipeTime < 0)
                {
                    m_fTutorialWipeTime = 0;
                    m_eTutorialState = eWipeState.WS_IDLE;

                    m_TutorialPage.OnExit(m_tutorialDataExitMenu);                         
                    m_TutorialPage = null;
                }           
                else
                {
                    m_TutorialPage.SetFade( 0.5f * ( m_fTutorialWipeTime / m_fTutorialWipeMaxTime ) ); 
                    // As the timer counts down, the same curve goes from 0 back to 2 while the
                    // fade drops to 0. The value goes to SetWipeOut, which does nothing in
                    // MenuPage, so the page moves only if a subclass overrides it.
                    m_TutorialPage.SetWipeOut( 1 - Mathf.Cos( Mathf.PI + (Mathf.PI * ( m_fTutorialWipeTime / m_fTutorialWipeMaxTime ))));                    
                }
            }
            break;

            default:
            break;
        }

        // Pages are ticked after the transitions, so a page that exited this frame is not ticked.
        if(m_CurrentPage != null)
        {
            m_CurrentPage.OnTick( fTimeStep );    
        }

        if(m_OverlayPage != null)
        {
            m_OverlayPage.OnTick( fTimeStep );
        }

        if(m_TutorialPage != null)
        {
            m_TutorialPage.OnTick( fTimeStep );    
        }
    }
  
    public eWipeState GetOverlayState()                     
    { 
        return m_eOverlayState;
    }

    public eWipeState GetState()                            
    { 
        return m_eWipeState; 
    }

    public MenuPage GetCurrentPage()
    {
        return m_CurrentPage;
    }

    public GameObject GetMenuParent()
    {
        return m_MenuParent;
    }
}
