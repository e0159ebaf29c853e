/*
 * Holds an ordered list of MenuItems under one plate GameObject and drives them for a MenuManager.
 * It shows and hides the plate, positions it horizontally for wipes, forwards tick and render to
 * items marked for rendering, and turns raw touch events into at most one held item per page.
 * AddMenuItem parents each item to m_Plate, which is not created here, so a subclass must create
 * it in OnInit before adding items. OnTick starts the effect items one at a time, one second
 * apart.
 */
using System.Collections.Generic;
using UnityEngine;


/******************************************************/

public class MenuPage
{
    protected static Vector3                s_vZero = new Vector3(0,0,0);
    protected static Vector3                s_vOne = new Vector3(1,1,1);
    protected static Color                  s_BlackHalfOpaque = new Color(0, 0, 0, 0.5f);
    protected static Color                  s_WhiteHalfOpaque = new Color(1, 1, 1, 0.5f);
    protected static Color                  s_White = new Color(1, 1, 1, 1);
    protected static Color                  s_Grey = new Color(0.5f, 0.5f, 0.5f, 1);
    protected static Color                  s_Black = new Color(0, 0, 0, 1);
    
    protected static Color                  s_LockedColor = new Color(0.2509804f, 0.2509804f, 0.2509804f, 1);
    protected static Color                  s_SimLockedColor = new Color(0.4392157f, 0.4392157f, 0.4392157f, 1);

    /// <summary>
    /// The item holding the current touch, kept across frames until it is released.
    /// </summary>
    private MenuItem                        m_CurItem;
    private bool                            m_bInit;

    /// <summary>
    /// True only on a frame where a touch newly captured an item.
    /// </summary>
    protected bool                          m_bItemHit;

    //List of menu Items  
    private List<MenuItem>                  m_items = new List<MenuItem>();

    //List of Menu Effect Items
    private List<MenuEffectItem>            m_aEffects = new List<MenuEffectItem>();

    //Index into next effect item
    private int                             m_iNextEffect;

    //timestep to next effect item
    private float                           m_fTimeToNextEffect;

    public MenuManager                      m_Manager = null;

    protected GameObject                    m_FadePlate;    
    protected GameObject                    m_Plate;

    protected MenuPage()
    {
        m_Manager = null;
        m_CurItem = null;        
        m_bInit   = false;
    }

    /// <summary>
    /// Sets the back-reference before OnInit, then parents the item's plate to the page plate
    /// without keeping its world position. A null Item is returned and nothing is added.
    /// </summary>
    protected MenuItem AddMenuItem( MenuItem Item, MenuItemBaseData UserData)
    {
        if (Item != null)
        {
            Item.m_Page = this; 
            Item.OnInit(UserData);
            
            Item.GetPlate().transform.SetParent(m_Plate.transform, false);
            Item.GetPlate().SetActive(true);                                
            
            m_items.Add(Item);    
        }
        
        return Item;
    }

    /// <summary>
    /// Places an item that has already been initialised into the list; this method neither calls
    /// OnInit nor sets m_Page. A null CursorItem puts it at the front; otherwise it goes just after
    /// or just before CursorItem. List order sets hit priority in OnTouch.
    /// </summary>
    protected bool InsertItem(MenuItem Item, MenuItem CursorItem, bool bAfterMe = true)
    {
        if ( CursorItem == null )
        {
           m_items.Insert(0, Item);
        }

        Item.GetPlate().transform.SetParent(m_Plate.transform, false);
        Item.GetPlate().SetActive(true);   

        if ( CursorItem == null )
        {
            return true;
        }

        if ( !m_items.Contains(CursorItem) )
        {
            return false;
        }

        if(bAfterMe)
        {         
            m_items.Insert( m_items.IndexOf( CursorItem ) + 1, Item );
        }
        else
        {               
            m_items.Insert( m_items.IndexOf( CursorItem ), Item );
        }

        return true;
    }

    protected void RemoveItem( MenuItem Item)
    {        
        m_items.Remove(Item);
        Item.GetPlate().transform.SetParent(null, false);
        Item.GetPlate().SetActive(false);  
    }

    /// <summary>
    /// Resets the effect cycle on every call but runs OnInit only the first time;
    /// MenuManager.AddPage calls this.
    /// </summary>
    public void Init()
    {
        m_fTimeToNextEffect = 0;
        m_iNextEffect = 0;
        if(!m_bInit)
        {
            OnInit();
            m_bInit = true;
        }
    }

    public virtual bool OnInit()
    {
        return true;
    }

    public virtual void OnMessage(long wParam, long lParam)
    {
        // Nothing
    }

    /// <summary>
    /// Only items marked for rendering are reset to their positions, then the plate is shown. The
    /// base class does not use Parent.
    /// </summary>
    public virtual void OnPageEnter(MenuPage Parent)
    {
        for(int i = 0;i < m_items.Count; i++)
        {
            if ( m_items[i].doRender() == true )
            {
                m_items[i].OnPageEnter();
            }
        }

        m_Plate.SetActive(true);
    }

    public virtual void OnPageExit()
    {
      //Nothing
    }

    /// <summary>
    /// Hides the plate and resets fade; the items stay in the list for the next entry.
    /// </summary>
    public virtual void OnExit(int userData)
    {
        m_Plate.SetActive(false);
        SetFade(0);
    }

    /// <summary>
    /// Works in two passes per frame. First, if no item is held, items are checked in list order,
    /// and the first interactive one under a TE_BEGIN, or under a TE_MOVE for items selectable by
    /// move, is captured. Then each event inside the held item is applied: TE_END or TE_CANCEL
    /// releases it through OnTouchEnd, and TE_MOVE forwards the move.
    /// </summary>
    public virtual void OnTouch(float fTimeStep, List<TouchEvent> rTouch)
    {       
        m_bItemHit = false;

        // Iterate through collection of touch events
        if(m_CurItem == null)
        {       
            for(int i = 0;i < m_items.Count && m_CurItem == null; i++)
            {              
                MenuItem Item = m_items[i];
                
                if (Item.isInteractive())
                {
                    bool bFoundItem = false;

                    for (int j = 0; j < rTouch.Count && bFoundItem == false; j++)
                    {
                        TouchEvent StaticEvent = rTouch[j];

                        if (StaticEvent.m_event == eTouchEvent.TE_BEGIN || (StaticEvent.m_event == eTouchEvent.TE_MOVE && Item.isSelectableByMove() == true))
                        {
                            if (Item.isPointInside((int)StaticEvent.m_pos.x, (int)StaticEvent.m_pos.y))
                            {
                                m_CurItem = Item;                       
                                m_CurItem.OnTouchBegin((int)StaticEvent.m_pos.x, (int)StaticEvent.m_pos.y);
                                bFoundItem = true;
                                m_bItemHit = true;
                            }
                        }
                    }
                }
            }
        }

        //if we have found a touched item,
        if(m_CurItem != null)
        {
            bool bFoundItem = false;

            // Iterate through touch events
            for (int j = 0; j < rTouch.Count; j++)
            {
                TouchEvent StaticEvent = rTouch[j];

                // If we hit one of the buttons..
                if (m_CurItem != null && m_CurItem.isPointInside((int)StaticEvent.m_pos.x, (int)StaticEvent.m_pos.y))
                {
                    bFoundItem = true;

                    if (StaticEvent.m_event == eTouchEvent.TE_END || StaticEvent.m_event == eTouchEvent.TE_CANCEL)
                    {
                        m_CurItem.OnTouchEnd((int)StaticEvent.m_pos.x, (int)StaticEvent.m_pos.y);						
                        m_CurItem = null;
                    }
                    else if (StaticEvent.m_event == eTouchEvent.TE_MOVE)
                    {
                        m_CurItem.OnTouchMove((int)StaticEvent.m_pos.x, (int)StaticEvent.m_pos.y);
                    }
                }
            }

            //if nothing was hit, no interactive item is touched
            if (!bFoundItem)
            {
                // Reached when no event this frame lies inside the held item, including when the
                // event list is empty.
                m_CurItem.OnTouchEnd(-100, -100);
                m_CurItem = null;
            }
        }
    }

    public virtual void OnTouchEnd( int buttonID )
    {
        // nothing
    }

    /// <summary>
    /// Starts one effect per second in list order, wrapping to the first after the last. Init sets
    /// the timer to 0, so the first effect starts on the first tick. With three effects, starts
    /// come at about 0, 1, 2 and 3 s, with indices 0, 1, 2, 0.
    /// </summary>
    public virtual void OnTick(float fTimeStep)
    {                      
        m_fTimeToNextEffect -= fTimeStep;

        if(m_fTimeToNextEffect <= 0.0f && m_iNextEffect < m_aEffects.Count)
        {
            if(m_aEffects[m_iNextEffect] != null)
            {
                m_fTimeToNextEffect = 1.0f;
                m_aEffects[m_iNextEffect].StartEffect();
                m_iNextEffect = ( m_iNextEffect + 1 ) % m_aEffects.Count;
            }
        }

        for(int i = 0;i < m_items.Count; i++)
        {
            if ( m_items[i].doRender() == true )
            {
                m_items[i].OnTick(fTimeStep);
            }            
        }
    }

    public virtual void OnRender()
    {
        for(int i = 0;i < m_items.Count; i++)
        {
            if ( m_items[i].doRender() == true )
            {
                m_items[i].OnRender();
            }
        }        
    }

    public virtual void SetFade( float fFade )
    {
        // Nothing 
    }

    /// <summary>
    /// The offset is in view widths: 0 is in place, −1 is one width to the left, 2 is two widths to
    /// the right. Only x changes.
    /// </summary>
    public virtual void SetWipeIn(float fTime)
    {
        Vector3 vPos = m_Plate.transform.localPosition;
        vPos.x = GameMaster.s_Instance.GetViewWidth() * fTime;
                
        m_Plate.transform.localPosition = vPos; 
    }

    public virtual void SetWipeOut(float fTime)
    {
        // Nothing 
    }

    public MenuManager GetManager()
    {
        return m_Manager;
    }
}
