using UnityEngine;

/// <summary>
/// One touch as handed to the pages and game objects: what happened, where, and which finger.
/// </summary>
public class TouchEvent
{
    public eTouchEvent m_event;
    public Vector2 m_pos;
    public int m_uniqueID;
}
