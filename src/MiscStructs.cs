/*
 * Holds one grid slot's position, order, fast-track flag and the states that can follow it, all
 * set through one constructor.
 */
using UnityEngine;

public struct sPassengerGridSlot
{
    public bool fastTrackSlot;
    public int x;
    public int y;
    public int iOrder;

    public sPassengerGridState[] nextSlot;

    public sPassengerGridSlot(bool bFast, int x, int y, int iOrder, sPassengerGridState[] aNext)
    {
        fastTrackSlot = bFast;
        this.x = x;
        this.y = y;
        this.iOrder = iOrder;
        // Keeps the caller's array reference, so later edits to that array show here.
        nextSlot = aNext;
    }
}
