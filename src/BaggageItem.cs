/*
 * Places, draws and tracks one item inside a scanned bag, and holds the static tables of item
 * definitions that items are built from. Init picks a rotation and a centre that keeps the rotated
 * box inside the given inner bounds, then CreateLayers builds one sprite object per definition
 * layer under the bag's transform. Render recolours those sprites from the flag bits and the game
 * master's scanner modes each time it is called, and EndLife destroys them. Marking goes through
 * SetMark, either directly or once Tick has shrunk the spiral started by StartAutoMark to zero.
 * InitializeItemBoxes must run before any Init, because it loads the sprites and layer counts that
 * Init and CreateLayers read.
 */
using UnityEngine;

/*** Bag Item Definitions ***/
public class BaggageItem
{
    /// <summary>
    /// Bit set of item state: value 1 means legal, 2 means marked and 4 means rare. Init rebuilds
    /// it from bLegal and bRare, so any earlier mark is cleared when the object is set up again.
    /// SetMark sets and clears only the 2 bit, and the is… queries and Render test the bits with
    /// masks. Example: a legal, rare item that has been marked holds 1 | 2 | 4 = 7.
    /// </summary>
    int m_bfFlags = 0;
    /// <summary>
    /// Copied from Init's bMarshal. It selects the fixed placement switch in Init instead of random
    /// placement. In Render, under the super, smart or ultra X-ray modes, it also puts the item in
    /// the highlighted group with illegal and rare items, even when the legal bit is set.
    /// </summary>
    bool m_bMarshal = false;
    /// <summary>
    /// First tap time in whole milliseconds, truncated from the float seconds given to
    /// SetTappedTime. A value of 0 doubles as "not yet tapped", and Init resets it to 0 so a set-up
    /// item starts untapped.
    /// </summary>
    int m_TappedTime = 0;

    // Auto marking stuff
    bool m_bAutoMark = false;
    /// <summary>
    /// Distance between the auto-mark marker and the item's half-scaled position, in the parent's
    /// local units. StartAutoMark sets it to 128 and Tick lowers it until it drops below zero, then
    /// clamps it to 0. Render uses it for both the marker's offset from the item and the marker's
    /// scale.
    /// </summary>
    float m_AutoMarkRadius;
    /// <summary>
    /// Angle in radians of the marker around the item, fed to cos and sin in Render. It starts at
    /// 2π, grows in Tick while the radius shrinks so the marker spirals inwards, and is reset to 0
    /// once the radius reaches zero.
    /// </summary>
    float m_AutoMarkAngle;

    // The items position and rotation
    float m_fAngle; // The angle the item is facing in
    /// <summary>
    /// Stored only so StartAutoMark can turn the marker to match the bag. The value is in radians
    /// and is converted to degrees there; nothing else in this class reads it.
    /// </summary>
    float m_fBagRotation; // The rotation of the bag itself (needed for creating marks
    /// <summary>
    /// Item centre relative to the parent transform, in the unscaled units of the inner bounds
    /// passed to Init; z stays 0. CreateLayers halves it outside simulator mode, Render halves it
    /// for the marker, and isPointInside compares points against it as stored. Callers of
    /// isPointInside must therefore pass points in these same unscaled units, not in the halved
    /// units the sprites use.
    /// </summary>
    Vector3 m_vLocalPos = new Vector3();

    // Local axes
    Vector2 m_vecExt;
    /// <summary>
    /// Unit axes built in Init from the negated angle a: X = (cos(−a), sin(−a)) and Y = (−sin(−a),
    /// cos(−a)), which are perpendicular. m_vecExt, declared above, holds half the width and height
    /// of the first layer's sprite rect. isPointInside projects offsets onto these two axes and
    /// compares them with m_vecExt. Init's corner maths reuses the X axis components as its cos and
    /// sin terms.
    /// </summary>
    Vector2 m_vecXAxis;
    /// <summary>
    /// Example with a = π/2: cos(−π/2) = 0 and sin(−π/2) = −1, so the X axis is (0, −1) and the Y
    /// axis is (1, 0). With a = 0 they are the plain (1, 0) and (0, 1).
    /// </summary>
    Vector2 m_vecYAxis;

    /// <summary>
    /// Definition this item was built from, taken from one of the static tables below. Its
    /// m_ahBoxes, m_aMaterials and m_nLayers drive sizing, layer creation, colouring and
    /// destruction, so the definition must already have passed through InitializeItemBoxes when
    /// Init receives it.
    /// </summary>
    sBaggageItemDefinition m_ItemDef;

    // Per definition we have sprites with different colours
    GameObject[] m_aLayers;
    /// <summary>
    /// Marker object cloned from the game master's template by StartAutoMark and parented to
    /// m_Parent. Render reads and writes its SpriteRenderer and transform only while m_bAutoMark is
    /// set, and m_bAutoMark becomes true only inside StartAutoMark after this field is assigned, so
    /// Render never reaches it unset.
    /// </summary>
    GameObject m_AutoMark;

    /// <summary>
    /// Bag transform the layers hang under. It is kept so StartAutoMark can parent the marker to
    /// the same transform. Init assigns it after CreateLayers, which takes the parent as an
    /// argument instead of reading this field.
    /// </summary>
    Transform m_Parent;

    /// <summary>
    /// Shared scales for the layer objects: full size in simulator mode, half size otherwise,
    /// matching the 1.0 or 0.5 factor CreateLayers applies to the position. Vector3 is a value
    /// type, so assigning these to localScale copies them and no layer can change the shared value.
    /// </summary>
    static Vector3 s_ScaleOne = new Vector3(1.0f, 1.0f, 1.0f);
    static Vector3 s_ScaleHalf = new Vector3(0.5f, 0.5f, 0.5f);

    /// <summary>
    /// Colours Render applies: opaque red for marked items, opaque yellow for unmarked items of the
    /// highlighted group under an X-ray mode, and white at half alpha for the remaining items under
    /// an X-ray mode.
    /// </summary>
    static Color s_MarkedColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);
    static Color s_SuperScannerColor = new Color(1.0f, 1.0f, 0.0f, 1.0f);
    static Color s_WhiteHalfOpaque = new Color(1.0f, 1.0f, 1.0f, 0.5f);

    /**** Public to the world ****/
    public void Init(sBaggageItemDefinition ItemDef, bool bLegal, bool bRare, Vector2 vecInnerTopLeft, Vector2 vecInnerBottomRight, int RotationLimiter, bool bMarshal, int iForcedPosition, Transform parentTransform, int zIndex, float fBagRotation)
    {
        // Init sets up a fresh item in a fixed order: the angle and the first sprite's extents
        // feed the corner maths, the corners feed the centre bounds, the centre is chosen, the
        // flags are rebuilt, and only then does CreateLayers place the sprites. Moving
        // CreateLayers earlier would place sprites at a stale position and angle. The tap time is
        // cleared first so the item counts as untapped.
        m_TappedTime = 0;
		// The definition must be stored before the extents below are computed, because they read
		// its first sprite. m_ahBoxes[0] exists only after InitializeItemBoxes, and only when the
		// entry lists at least one sprite name.
		m_ItemDef = ItemDef;

        // Marshal status and bag rotation are kept for later calls: the first drives placement
        // below and Render's highlight group, the second is used only by StartAutoMark.
        m_bMarshal = bMarshal;
        m_fBagRotation = fBagRotation;

        // A RotationLimiter of 0 allows random rotation; any other value, negative ones included,
        // keeps the item unrotated at angle 0.
        if(RotationLimiter == 0)
        {
            // Random.Range with int arguments excludes the upper bound, so the step is 0 to 15 and
            // the angle is one of 16 multiples of π/8 covering a full turn. Example: a roll of 3
            // gives 3π/8 ≈ 1.178 radians, 67.5 degrees; a roll of 8 gives π, an upside-down item.
            m_fAngle = Random.Range(0, 16) * (Mathf.PI/8.0f);
        } else
        {
            // Unrotated items keep the axes at (1, 0) and (0, 1), so their bounding box below is
            // exactly ±extents.
            m_fAngle = 0.0f;
        }

        // Half width and half height of the first layer's sprite rect. Only layer 0 sets the size,
        // so the other layers have no effect on placement or hit testing. Example: an 80 by 40
        // rect gives extents (40, 20).
        m_vecExt = new Vector2(m_ItemDef.m_ahBoxes[0].rect.width * 0.5f, m_ItemDef.m_ahBoxes[0].rect.height * 0.5f);
        // The angle is negated here. Because cos is even, X.x and Y.y both equal cos(a), while X.y
        // = −sin(a) and Y.x = sin(a).
        m_vecXAxis = new Vector2(Mathf.Cos(-m_fAngle), Mathf.Sin(-m_fAngle));
        m_vecYAxis = new Vector2(-Mathf.Sin(-m_fAngle), Mathf.Cos(-m_fAngle));

        // Four corners of the box around its own centre, in the sign order (−,−), (+,−), (−,+),
        // (+,+) of the extents. They exist only to find the rotated box's span.
        Vector2[] avecCorner = new Vector2[4];

        // Each corner is the signed extent (sx·ex, sy·ey) turned by the angle: x = sx·ex·c +
        // sy·ey·s and y = sy·ey·c − sx·ex·s, with c and s the X axis components. Since s =
        // sin(−a), this is a turn by +a. Example, a = π/2 and extents (40, 20): c = 0 and s = −1,
        // so corner 0 is (20, −40) and the box spans x ±20, y ±40, with width and height swapped.
        avecCorner[0] = new Vector2(-m_vecExt.x * m_vecXAxis.x + -m_vecExt.y * m_vecXAxis.y, -m_vecExt.y * m_vecXAxis.x - -m_vecExt.x * m_vecXAxis.y);
        avecCorner[1] = new Vector2(+m_vecExt.x * m_vecXAxis.x + -m_vecExt.y * m_vecXAxis.y, -m_vecExt.y * m_vecXAxis.x - +m_vecExt.x * m_vecXAxis.y);
        // Corners 2 and 3 repeat the pattern with the y extent positive; in the π/2 example they
        // come out as (−20, −40) and (−20, 40).
        avecCorner[2] = new Vector2(-m_vecExt.x * m_vecXAxis.x + +m_vecExt.y * m_vecXAxis.y, +m_vecExt.y * m_vecXAxis.x - -m_vecExt.x * m_vecXAxis.y);
        avecCorner[3] = new Vector2(+m_vecExt.x * m_vecXAxis.x + +m_vecExt.y * m_vecXAxis.y, +m_vecExt.y * m_vecXAxis.x - +m_vecExt.x * m_vecXAxis.y);

        // Axis-aligned bounding box of the rotated corners: the smaller of corners 0 and 1, then
        // lowered by corners 2 and 3 if they are smaller. The same pattern gives xMax, yMin and
        // yMax below. For an unrotated box this is just ±extents; at a = π/4 each half-span grows
        // to (ex + ey)·√2/2, about 42.4 for extents (40, 20).
        float xMin = avecCorner[0].x < avecCorner[1].x ? avecCorner[0].x : avecCorner[1].x;
        if(avecCorner[2].x < xMin)
        {
            xMin = avecCorner[2].x;
        }
        if(avecCorner[3].x < xMin)
        {
            xMin = avecCorner[3].x;
        }

        // Largest x, by the same compare-and-replace over the four corners; for any rotation xMax
        // = −xMin, since the corners come in opposite pairs.
        float xMax = avecCorner[0].x > avecCorner[1].x ? avecCorner[0].x : avecCorner[1].x;
        if(avecCorner[2].x > xMax)
        {
            xMax = avecCorner[2].x;
        }
        if(avecCorner[3].x > xMax)
        {
            xMax = avecCorner[3].x;
        }

        // The y span uses the same four corners; with no rotation yMin = −ey and yMax = +ey.
        float yMin = avecCorner[0].y < avecCorner[1].y ? avecCorner[0].y : avecCorner[1].y;
        if (avecCorner[2].y < yMin)
        {
            yMin = avecCorner[2].y;
        }
        if (avecCorner[3].y < yMin)
        {
            yMin = avecCorner[3].y;
        }

        // Largest y of the four corners; together with yMin it bounds how far the centre may move
        // vertically.
        float yMax = avecCorner[0].y > avecCorner[1].y ? avecCorner[0].y : avecCorner[1].y;
        if (avecCorner[2].y > yMax)
        {
            yMax = avecCorner[2].y;
        }
        if (avecCorner[3].y > yMax)
        {
            yMax = avecCorner[3].y;
        }

        // These turn bounds on the box into bounds on its centre: a centre at xMinAdjust puts the
        // box's leftmost point exactly on vecInnerTopLeft.x, and one at xMaxAdjust puts its
        // rightmost point on vecInnerBottomRight.x. Example: inner bounds (−100, −80) to (100, 80)
        // with box spans x ±20, y ±40 give centre ranges x −80..80 and y −40..40. When the box is
        // wider or taller than the inner area, the min bound ends up above the max bound.
        float xMinAdjust = vecInnerTopLeft.x - xMin;
        float yMinAdjust = vecInnerTopLeft.y - yMin;
        // vecInnerTopLeft supplies the lower x and y limits and vecInnerBottomRight the upper
        // ones, so in these coordinates y increases from the corner named top towards the one
        // named bottom.
        float xMaxAdjust = vecInnerBottomRight.x - xMax;
        float yMaxAdjust = vecInnerBottomRight.y - yMax;

        // Marshal items get a fixed spot chosen by iForcedPosition; all other items are placed at
        // random.
        if(bMarshal)
        {
            // With the example ranges x −80..80 and y −40..40: 1 gives (−80, −40), 2 gives (80,
            // −40), 3 gives (−80, 40) and 4 gives (80, 40). Each presses the rotated box into one
            // corner of the inner area, touching both of that corner's edges.
            switch (iForcedPosition)
            {
                case 1:
                    m_vLocalPos.x = xMinAdjust;
                    m_vLocalPos.y = yMinAdjust;
                    break;
                case 2:
                    m_vLocalPos.x = xMaxAdjust;
                    m_vLocalPos.y = yMinAdjust;
                    break;
                case 3:
                    m_vLocalPos.x = xMinAdjust;
                    m_vLocalPos.y = yMaxAdjust;
                    break;
                case 4:
                    m_vLocalPos.x = xMaxAdjust;
                    m_vLocalPos.y = yMaxAdjust;
                    break;
                // 0 and any value outside 1 to 4 use the midpoint of each range, (0, 0) in the
                // example. For inner bounds that are not centred on the origin, the midpoint is
                // the inner area's centre, because the box's span is symmetric about its own
                // centre.
                case 0:
                default:
                    m_vLocalPos.x = (xMinAdjust + xMaxAdjust) / 2.0f;
                    m_vLocalPos.y = (yMinAdjust + yMaxAdjust) / 2.0f;
                    break;
            }
        }
        else
        {
            // Random.Range with float arguments picks a centre anywhere in the allowed ranges,
            // ends included, so with ordered bounds the whole rotated box stays inside the inner
            // area. In the example the centre's x falls in −80..80 and y in −40..40.
            m_vLocalPos.x = Random.Range(xMinAdjust, xMaxAdjust);
            m_vLocalPos.y = Random.Range(yMinAdjust, yMaxAdjust);
        }

        // The flags are rebuilt from scratch, which also clears the marked bit left from any
        // earlier use of this object. Bit 2 is never set here, so every item starts unmarked.
        m_bfFlags = 0;
        m_bfFlags |= (bLegal) ? 1 : 0;
        m_bfFlags |= (bRare) ? 4 : 0;
        // Auto-marking is switched off. m_AutoMarkRadius, m_AutoMarkAngle and m_AutoMark keep
        // their old values, but Tick and Render read them only while this flag is set, and
        // StartAutoMark resets them before setting it again.
        m_bAutoMark = false;

        // Must run after the angle and position are set, since CreateLayers reads m_fAngle and
        // m_vLocalPos when it places each sprite.
        CreateLayers(parentTransform,zIndex);
        m_Parent = parentTransform;
    }

    /// <summary>
    /// Builds one GameObject with a SpriteRenderer per layer of the definition, under
    /// parentTransform, all sharing the item's position and rotation. It replaces m_aLayers without
    /// destroying any objects the array held before, so an earlier set must already have gone
    /// through EndLife, or it remains in the scene with no reference kept here.
    /// </summary>
    public void CreateLayers(Transform parentTransform, int zIndex)
    {
        // The array length follows m_nLayers, which InitializeItemBoxes set to the number of
        // sprite names.
        m_aLayers = new GameObject[m_ItemDef.m_nLayers];

        // Unity rotations are in degrees, so the radian angle is converted and negated for the z
        // axis. Example: 3π/8 becomes −67.5 degrees.
        Vector3 rotateVector = new Vector3(0.0f, 0.0f, -Mathf.Rad2Deg * m_fAngle);

		// One pass per layer; layer i uses sprite i, material i and draw order 610 + zIndex + i.
		for (int i = 0; i < m_ItemDef.m_nLayers; ++i)
		{
            // Each layer is its own object so Render can enable and recolour layers one by one.
            GameObject gameObject = new GameObject("ItemLayer");
            gameObject.AddComponent<SpriteRenderer>();

            // AddComponent on the line above already returns the new renderer; this fetches the
            // same component again.
            SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

            // flipY mirrors the sprite vertically when drawn.
            spriteRenderer.flipY = true;

            // Draw order is 610 plus zIndex plus the layer index, so layer i + 1 draws over layer
            // i, and items with higher zIndex values draw over items with lower ones whenever
            // their order ranges do not overlap. Example: zIndex 5 with two layers gives orders
            // 615 and 616.
            spriteRenderer.sortingOrder = 610 + zIndex + i;
            // Layer i takes sprite i here and material i on the colour line below, so the
            // definition's material array must be at least as long as its sprite-name list or the
            // colour lookup indexes past its end.
            spriteRenderer.sprite = m_ItemDef.m_ahBoxes[i];
            // Renderers start visible; Render later hides them whenever the scanner reports itself
            // broken.
            spriteRenderer.enabled = true;
            // The starting colour is the scanner's colour for this layer's material; Render
            // overwrites it each time it runs.
            spriteRenderer.color = GameMaster.s_Instance.GetScanner().GetMaterialColor(m_ItemDef.m_aMaterials[i]);

            // Assigning parent this way keeps the world position, but the local position is then
            // set outright on the next line, so the result is relative to the bag either way.
            gameObject.transform.parent = parentTransform;
            // Outside simulator mode the position is halved, so an item placed at (80, 40) in
            // bounds units sits at (40, 20) under the parent. The mode is read from the game
            // master here, so a later mode change affects only layers created afterwards.
            gameObject.transform.localPosition = m_vLocalPos * (GameMaster.s_Instance.GetSimulatorMode() ? 1.0f : 0.5f);
            // Scale follows the same mode test as the position, keeping sprite size and spacing in
            // step: full size in simulator mode, half otherwise.
            gameObject.transform.localScale = GameMaster.s_Instance.GetSimulatorMode() ? s_ScaleOne : s_ScaleHalf;
            // Rotate turns the new object from its identity rotation about z, in its local space
            // by default, so every layer gets the same angle.
            gameObject.transform.Rotate(rotateVector);

            m_aLayers[i] = gameObject;
        }
    }
    
    /// <summary>
    /// Destroys each layer object and drops the array. Unity defers Object.Destroy until after the
    /// current update loop, so the sprites may still draw this frame. Render and EndLife both index
    /// m_aLayers, so neither may run again until CreateLayers has rebuilt it.
    /// </summary>
    public void EndLife()
    {
        // The loop bound comes from the definition, matching the array length CreateLayers used
        // for this item.
        for (int i = 0; i < m_ItemDef.m_nLayers; ++i)
        {
            Object.Destroy(m_aLayers[i]);
        }
        // Clearing the reference lets the destroyed objects' wrappers be collected.
        m_aLayers = null;
    }

    /// <summary>
    /// Bit 1 of the flags, set from bLegal in Init and never changed afterwards.
    /// </summary>
    public bool isLegal()
    {
        return ((m_bfFlags & 1) == 1) ? true : false;
    }
    /// <summary>
    /// Bit 4 of the flags, set from bRare in Init. A rare item may also carry the legal bit; rarity
    /// takes priority in SetMark's analytics.
    /// </summary>
    public bool isRare()
    {
        return ((m_bfFlags & 4) == 4) ? true : false;
    }
    /// <summary>
    /// Bit 2, set by SetMark(true), either from a direct call or from Tick once the spiral
    /// finishes, and cleared by SetMark(false) or Init.
    /// </summary>
    public bool isMarked()
    {
        return ((m_bfFlags & 2) == 2) ? true : false;
    }

    /// <summary>
    /// True from StartAutoMark until the next Init; it stays true after the spiral has finished, so
    /// Render keeps updating the marker.
    /// </summary>
    public bool isAutoMark()
    {
        return m_bAutoMark;
    }

    /// <summary>
    /// Angle in radians: 0, or a multiple of π/8 from 0 to 15π/8 when rotation was allowed.
    /// </summary>
    public float GetRotation()
    {
        return m_fAngle;
    }

    /// <summary>
    /// Stores only the first tap; later calls leave the value alone. Seconds become whole
    /// milliseconds by truncation, so 12.3456 gives 12345. Because 0 means unset, a first tap under
    /// one millisecond stores 0 and the next call replaces it. Times above int's range in
    /// milliseconds, about 2,147,483 seconds, do not fit.
    /// </summary>
    public void SetTappedTime(float fTapped)
    {
        // Only set it once when we tap it
        if(m_TappedTime == 0)
        {
            m_TappedTime = (int)(fTapped * 1000);
        }
    }

    /// <summary>
    /// Milliseconds of the first tap, or 0 when no tap has been stored.
    /// </summary>
    public int  GetTappedTime()
    {
        return m_TappedTime;
    }

    /// <summary>
    /// Sets or clears the marked bit and returns the resulting state, so SetMark(true) returns true
    /// and SetMark(false) returns false. Marking plays a sound and, for rare or illegal items,
    /// reports to analytics each time it is called with true, even on an item that is already
    /// marked; Tick avoids repeats by checking isMarked first. Unmarking is silent.
    /// </summary>
    public bool SetMark(bool bMark)
    {
        if(bMark)
        {
            // Rare items get their own sound. Every other item, legal or not, uses the item mark sound
            // here.
            GameMaster.s_Instance.PlaySoundFx(isRare() ? eSounds.GMS_MARK_RARE : eSounds.GMS_MARK_ITEM);
            // Bit 2 is set after the sound; the rare test below reads only bit 4, so the order
            // does not change which report is sent.
            m_bfFlags |= 2;
            // Rare is checked first, so an item that is both rare and not legal reports only as a
            // rare find. A legal item that is not rare sends no report at all, only the sound
            // above.
            if(isRare())
            {
                Analytics.getInstance().rareItemFound();
            }
            else if(!isLegal())
            {
                Analytics.getInstance().illegalItemFound();
            }

        } else
        {
            // ~2 clears only the marked bit and keeps the legal and rare bits.
            m_bfFlags &= ~2;
        }

        return isMarked();
    }

    /// <summary>
    /// Begins the auto-mark animation. The marker starts 128 units from the item at angle 2π, Tick
    /// spirals it inwards and marks the item when the radius drops below zero, and Render draws it.
    /// It depends on m_Parent, which Init sets, so it must not run before Init.
    /// </summary>
    public void StartAutoMark()
    {
        // The sound plays at the start of the spiral; SetMark plays its own mark sound when the
        // spiral ends.
        GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_SMART_FIND);
        m_bAutoMark = true;
        // 2π puts cos at 1 and sin at 0, so Render first draws the marker 128 units to the
        // negative x side of the item's half-scaled position.
        m_AutoMarkAngle = (float)System.Math.PI * 2.0f;
        // 128 also sets the starting scale in Render: 1 + 128 / 64 = 3.
        m_AutoMarkRadius = 128.0f;

        // Instantiate places the clone at m_vLocalPos, and SetParent with worldPositionStays false
        // keeps that value as its local position under the bag. Render replaces the position on
        // its next call.
        m_AutoMark = Object.Instantiate(GameMaster.s_Instance.m_AutoMarkTemplate, m_vLocalPos, Quaternion.identity);
        m_AutoMark.transform.SetParent(m_Parent, false);

        // Only the z angle is replaced, turning the marker to the bag's rotation in degrees; the
        // other euler components stay as the template had them.
        Vector3 itemDirection = m_AutoMark.transform.localEulerAngles;
        itemDirection.z = m_fBagRotation * Mathf.Rad2Deg;
        m_AutoMark.transform.localEulerAngles = itemDirection;
    }
    
    /// <summary>
    /// True for items set up with bMarshal, which Init placed by iForcedPosition rather than at
    /// random.
    /// </summary>
    public bool isMarshalItem()
    {
        return m_bMarshal;
    }

    /// <summary>
    /// Returns the unscaled centre; Vector3 is a value type, so callers receive a copy and cannot
    /// move the item through it.
    /// </summary>
    public Vector3 GetLocalPos()
    {
        return m_vLocalPos;
    }
    /// <summary>
    /// Returns the definition passed to Init, which names the sprites, materials and layer count.
    /// </summary>
    public sBaggageItemDefinition GetItemDefinition()
    {
        return m_ItemDef;
    }

    /// <summary>
    /// Hit test against the item's box grown by 32 units on each side. The offset from the centre
    /// is projected onto the two axes, and the absolute projections are compared with the extents
    /// plus padding. Example at angle 0 with extents (40, 20): an offset of (70, 10) passes because
    /// 70 ≤ 72 and 10 ≤ 52, while (75, 0) fails. The point must be in the same unscaled units as
    /// m_vLocalPos.
    /// </summary>
    public bool  isPointInside(Vector3 vPoint)
    {
        // Stays false unless both axis tests below pass.
        bool     bIsInside = false;

        // The Vector2 axes convert to Vector3 with z = 0 in the dot products, so only the x and y
        // of this offset contribute and the point's z has no effect.
        Vector3 vDelta = vPoint - m_vLocalPos;
        // Absolute values fold both sides of the centre together, so one comparison per axis
        // covers both edges.
        float fProjX = Mathf.Abs(Vector3.Dot(vDelta, m_vecXAxis));
        float fProjY = Mathf.Abs(Vector3.Dot(vDelta, m_vecYAxis));

        // The padding is in the same units as the extents and is the same on both axes whatever
        // the item's size, so small items gain proportionally more room.
        const int PADDING = 32; // Just to give it a bit of a buffer

        // Both projections must pass; points exactly on the padded edge count as inside.
        if( fProjX <= m_vecExt.x + PADDING && fProjY <= m_vecExt.y + PADDING )
        {
            bIsInside = true;
        }

        return bIsInside;
    }

    /// <summary>
    /// Advances the auto-mark spiral by fTimeStep seconds while it runs and does nothing otherwise.
    /// The radius shrinks by 64 units per second and the angle grows by 4 radians per second, both
    /// six times faster under the ultimate X-ray mode. Example: from 128, normal speed reaches zero
    /// after 2 s, having turned 8 radians; ultimate X-ray takes 128 / 384 ≈ 0.33 s.
    /// </summary>
    public void Tick(float fTimeStep)
    {
        if(m_bAutoMark)
        {
            // The X-ray mode is read on every tick, so switching modes mid-spiral changes the
            // speed from that tick on.
            m_AutoMarkRadius -= fTimeStep * 64.0f * (GameMaster.s_Instance.isUltimateXRay() ? 6 : 1);
            m_AutoMarkAngle += fTimeStep * 4.0f * (GameMaster.s_Instance.isUltimateXRay() ? 6 : 1);

            // Strictly below zero: a radius landing exactly on 0 waits one more tick. With a
            // positive time step, a clamped radius drops below zero again on every later tick and
            // is clamped again, so this branch repeats each tick but marks only once because of
            // the isMarked guard.
            if(m_AutoMarkRadius < 0.0f)
            {
                // Zeroing both pins the marker on the item's half-scaled position at scale 1 in
                // Render.
                m_AutoMarkAngle = 0.0f;
                m_AutoMarkRadius = 0.0f;
                // The guard limits the sound and analytics report in SetMark to one, and skips
                // items the player already marked by hand.
                if(!isMarked())
                {
                    SetMark(true);
                }
            }
        }
    }

    // Static methods for legal and illegal items
    public static int GetNumOkItems()
    {
        // Size of the legal definitions table. Each entry there passes a materials array, a
        // difficulty, an array of sprite names under Sprites/alpha and a display string to the
        // sBaggageItemDefinition constructor. The number of sprite names decides the layer count,
        // and an entry's position becomes its m_Id, so inserting or removing entries renumbers
        // every entry after it.
        return s_aOkBagItemDefs.Length;
    }

    public static sBaggageItemDefinition GetOkItemDef(int iItem)
    {
        // Only the array's own bounds check applies: an index outside 0 to GetNumOkItems() − 1
        // throws IndexOutOfRangeException.
        return s_aOkBagItemDefs[iItem];
    }

    public static int GetNumIllegalItems()
    {
        // Size of the illegal definitions table declared further down.
        return s_aIllegalBagItemDefs.Length;
    }

    public static sBaggageItemDefinition GetIllegalItemDef(int iItem)
    {
        // Indexes the illegal table directly; valid indices run from 0 to GetNumIllegalItems() −
        // 1.
        return s_aIllegalBagItemDefs[iItem];
    }

    public static int GetNumRareItems()
    {
        // Size of the rare definitions table at the end of the class.
        return s_aRareBagItemDefs.Length;
    }

    public static sBaggageItemDefinition GetRareItemDef(int iItem)
    {
        // Indexes the rare table directly; valid indices run from 0 to GetNumRareItems() − 1.
        return s_aRareBagItemDefs[iItem];
    }

    /// <summary>
    /// Prepares all three tables in place: each entry gets its log type by table, its index as
    /// m_Id, and one sprite loaded per name, with m_nLayers counting them. It must run before any
    /// Init, which reads m_ahBoxes[0], and before CreateLayers, which loops over m_nLayers. Running
    /// it again reloads the sprites and resets the counters to the same values.
    /// </summary>
    public static void InitializeItemBoxes()
    {
        for (int i = 0; i < GetNumOkItems(); ++i)
        {
            // m_Id is the index within this table only, so ids repeat across tables and m_Type
            // tells them apart.
            s_aOkBagItemDefs[i].m_Type = eLogEntryType.LET_LEGAL;
            s_aOkBagItemDefs[i].m_Id = i;
            // Reset to 0 before the inner loop so a second run does not add to an earlier count.
            s_aOkBagItemDefs[i].m_nLayers = 0;

            // Sized from the name list, so sprite i matches name i of m_apszBoxNames.
            s_aOkBagItemDefs[i].m_ahBoxes = new Sprite[s_aOkBagItemDefs[i].m_apszBoxNames.Length];
            for (int j = 0; j < s_aOkBagItemDefs[i].m_apszBoxNames.Length; ++j)
            {
                // Resources.Load returns null when no asset exists at the path, and the as cast
                // gives null for an asset that is not a Sprite, so a bad name leaves a null sprite
                // instead of failing here, and the layer is still counted.
                s_aOkBagItemDefs[i].m_ahBoxes[j] = Resources.Load("Sprites/alpha/" + s_aOkBagItemDefs[i].m_apszBoxNames[j], typeof(Sprite)) as Sprite;
                // Incremented once per name, so m_nLayers ends equal to m_apszBoxNames.Length.
                s_aOkBagItemDefs[i].m_nLayers++;
            }
        }

        // Same steps for the illegal table, tagged LET_ILLEGAL; its ids restart at 0.
        for (int i = 0; i < GetNumIllegalItems(); ++i)
        {
            s_aIllegalBagItemDefs[i].m_Type = eLogEntryType.LET_ILLEGAL;
            s_aIllegalBagItemDefs[i].m_Id = i;
            s_aIllegalBagItemDefs[i].m_nLayers = 0;

            s_aIllegalBagItemDefs[i].m_ahBoxes = new Sprite[s_aIllegalBagItemDefs[i].m_apszBoxNames.Length];
            for (int j = 0; j < s_aIllegalBagItemDefs[i].m_apszBoxNames.Length; ++j)
            {
                // Illegal sprites come from the same Sprites/alpha folder, so a name also listed
                // in the legal table is loaded once per entry into separate arrays.
                s_aIllegalBagItemDefs[i].m_ahBoxes[j] = Resources.Load("Sprites/alpha/" + s_aIllegalBagItemDefs[i].m_apszBoxNames[j], typeof(Sprite)) as Sprite;
                s_aIllegalBagItemDefs[i].m_nLayers++;
            }
        }

        // Same steps for the rare table, tagged LET_RARE; its ids also restart at 0.
        for (int i = 0; i < GetNumRareItems(); ++i)
        {
            s_aRareBagItemDefs[i].m_Type = eLogEntryType.LET_RARE;
            s_aRareBagItemDefs[i].m_Id = i;
            s_aRareBagItemDefs[i].m_nLayers = 0;

            s_aRareBagItemDefs[i].m_ahBoxes = new Sprite[s_aRareBagItemDefs[i].m_apszBoxNames.Length];
            for (int j = 0; j < s_aRareBagItemDefs[i].m_apszBoxNames.Length; ++j)
            {
                s_aRareBagItemDefs[i].m_ahBoxes[j] = Resources.Load("Sprites/alpha/" + s_aRareBagItemDefs[i].m_apszBoxNames[j], typeof(Sprite)) as Sprite;
                // As in the other tables, the count ends equal to the number of names; rare
                // entries each list one name, so each gets a single layer.
                s_aRareBagItemDefs[i].m_nLayers++;
            }
        }
    }

    /// <summary>
    /// Refreshes each layer's visibility and colour from the current flags and the game master's
    /// modes, then, while auto-marking, places, scales and tints the marker. bImpossible matters
    /// only on the plain path, where it dims unmarked layers to alpha 31/255. Colours are written
    /// outright on each call, so changes made to the sprites elsewhere last only until the next
    /// Render.
    /// </summary>
    public void Render(bool bImpossible)
    {
        // Runs over the definition's layer count, so it needs the array CreateLayers built; after
        // EndLife the array is null.
        for (int i = 0; i < m_ItemDef.m_nLayers; ++i)
        {
            // A broken scanner hides all layers, but their colours below are still updated, so
            // they show the current state as soon as the scanner works again.
            m_aLayers[i].GetComponent<SpriteRenderer>().enabled = !GameMaster.s_Instance.GetScanner().isBroken();

            // First branch: illegal, marshal or rare items under the super, smart or ultra X-ray
            // mode show red when marked and yellow otherwise. The ultimate X-ray mode is not part
            // of this test; it only speeds up Tick.
            if (((!isLegal() || isMarshalItem() || isRare()) && (GameMaster.s_Instance.isSuperXRay() || GameMaster.s_Instance.isSmartXRay() || GameMaster.s_Instance.isUltraXRay())))
            {
                // Tests bit 2 directly, the same check isMarked performs.
                m_aLayers[i].GetComponent<SpriteRenderer>().color = ((m_bfFlags & 2) == 2) ? s_MarkedColor : s_SuperScannerColor;
            }
            else if (isLegal() && (GameMaster.s_Instance.isSuperXRay() || GameMaster.s_Instance.isSmartXRay() || GameMaster.s_Instance.isUltraXRay()))
            {
                // Whenever this branch runs, the item is legal, not marshal and not rare; such
                // items turn half-transparent white whether marked or not, so marks on them are
                // not shown under these modes.
                m_aLayers[i].GetComponent<SpriteRenderer>().color = s_WhiteHalfOpaque;
            }
            else
            {
                // Without an X-ray mode, a mark shows red whatever the item's legality, and takes
                // priority over bImpossible.
                if ((m_bfFlags & 2) == 2) // If it's marked turn it red! Colour it red!
                {
                    m_aLayers[i].GetComponent<SpriteRenderer>().color = s_MarkedColor;
                }
                else if (bImpossible)
                {
                    // The dimmed colour keeps the material's hue but fixes alpha at 31/255, about
                    // 0.12.
                    Color matColor = GameMaster.s_Instance.GetScanner().GetMaterialColor(m_ItemDef.m_aMaterials[i]);
                    matColor.a = 31.0f / 255.0f;
                    m_aLayers[i].GetComponent<SpriteRenderer>().color = matColor;
                }
                else
                {
                    // Default: the same material colour CreateLayers set when the layer was
                    // created.
                    m_aLayers[i].GetComponent<SpriteRenderer>().color = GameMaster.s_Instance.GetScanner().GetMaterialColor(m_ItemDef.m_aMaterials[i]);
                }
            }
        }


        // Marker updates run only while auto-marking; StartAutoMark assigns m_AutoMark before
        // setting the flag, so the object exists here.
        if(m_bAutoMark)
        {
            // Once the item is marked, green and blue are zeroed and written back, leaving red and
            // alpha. The colour is read back from the renderer on each call, so the change
            // persists. Example: a white marker (1, 1, 1, 1) becomes (1, 0, 0, 1).
            Color col = m_AutoMark.GetComponent<SpriteRenderer>().color;
            if(isMarked())
            {
                col.g = col.b = 0.0f;
            }
            m_AutoMark.GetComponent<SpriteRenderer>().color = col;

            // The position follows the radius and angle around half the item's position, the same
            // halving CreateLayers uses outside simulator mode. x subtracts r·cos and y adds
            // r·sin. Example: radius 64 at angle π gives an offset of (+64, 0) from the half
            // position; at radius 0 the marker sits on it.
            Vector3 autoMarkVector = m_AutoMark.transform.localPosition;
            autoMarkVector.x = m_vLocalPos.x * 0.5f - m_AutoMarkRadius * Mathf.Cos(m_AutoMarkAngle);
            autoMarkVector.y = m_vLocalPos.y * 0.5f + m_AutoMarkRadius * Mathf.Sin(m_AutoMarkAngle);
            m_AutoMark.transform.localPosition = autoMarkVector;

            // Scale x and y are 1 + radius / 64: 3 at the start radius of 128, 2 at 64 and 1 when
            // the spiral ends. The scale's z is the z the position vector was read with, since
            // that component is left unchanged above.
            autoMarkVector.y = autoMarkVector.x = 1.0f + m_AutoMarkRadius / (128.0f / 2.0f);
            m_AutoMark.transform.localScale = autoMarkVector;
        }
    }

    /**** allItemDefinitions ****/
    static sBaggageItemDefinition[] s_aOkBagItemDefs =
    {
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok001" }, "Apple"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok002" }, "Banana"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok003" }, "Book"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok004" }, "Bra"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok005" }, "Brush"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok006" }, "Comb"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok007" }, "Football"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok008" }, "Plastic Glasses"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok009" }, "Headphones"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok010" }, "High heels"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok011" }, "Panties"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok012" }, "Pants"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok013" }, "T-Shirt"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok014" }, "Shirt"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok015" }, "Shoe"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok016" }, "Shorts"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok017" }, "Socks"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok018" }, "Teddy bear"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok019" }, "Toothbrush"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok020" }, "Towel"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_ok021" }, "Wallet"),

        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok022" }, "Underwear"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok023" }, "Studio Headphones"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok024" }, "Bottle Opener"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok025" }, "Box of Candy"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok026" }, "Box of Chocolates"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok027" }, "Bracelet"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok028" }, "Camera"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok029" }, "Camera"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok030" }, "Candy bar"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok031" }, "Cell Phone"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok032" }, "Smart Phone"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok033" }, "Cell Phone Charger"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok034" }, "Contact Lens Case"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok035" }, "Wrist Watch"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok036" }, "Electric Toothbrush"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok037" }, "Flashlight"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok038" }, "Glasses"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok039" }, "Gummi Worms"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok040" }, "Handheld Game Console"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok041" }, "Keys"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok042" }, "Keys"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok043" }, "Leather Gloves"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok044" }, "Loose Change"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok045" }, "Loose Canadian Coins"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok046" }, "Mittens"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok047" }, "Magnifying Glass"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok048" }, "Can of Peanuts"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok049" }, "Pencil"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok050" }, "Potato Chips"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok051" }, "Safety Razor"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok052" }, "Stethoscope"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok053" }, "Tampons"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok054" }, "Travel Shampoo"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok055" }, "Travel Toothbrush"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok056" }, "Travel Toothpaste"),

        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok057" }, "4 inch Scissors"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok058" }, "6 inch Pliers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok059" }, "6 inch Screw Driver"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok060" }, "Alarm Clock"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok061" }, "Baby Formula"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok062" }, "Ball"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok063" }, "Batteries"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok064" }, "Radio"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok065" }, "Bag of Cherries"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok066" }, "Calculator"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok067" }, "Cigarettes"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok068" }, "Corkscrew"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok069" }, "Deodorant"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok070" }, "Toiletries"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok071" }, "Ear Buds"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok072" }, "Earrings"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok073" }, "Ebook Reader"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok074" }, "Electric Shaver"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok075" }, "Electric Trimmer"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok076" }, "Empty Soda Bottle"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok077" }, "Flowers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok078" }, "Hair Dryer"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok079" }, "Hair Pick"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok080" }, "Handcuffs"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok081" }, "Harmless Pet Frog"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok082" }, "Harmless Pet Snake"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok083" }, "Knitting Needles"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok084" }, "Laptop Charger"),

        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_ok085" }, "Necklace"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok086" }, "Pack of Hotdogs"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok087" }, "Paper Clip"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok088" }, "Pen"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_ok089" }, "Pencil Sharpener"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_ok090" }, "Empty Water Gun"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_ok091" }, "Inhaler"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_ok092" }, "Cough Syrup"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_ok093" }, "Perscription Pills"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_ok094" }, "Insulin Syringe"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_ok095" }, "Switchblade Comb"),

        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_marshalbadge" }, ""),

        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ho_ok001" }, "Conch Shell"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ho_ok002" }, "Flip Flops"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ho_ok003" }, "Snorkel"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ho_ok004" }, "Lei"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ho_ok005" }, "Flippers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ho_ok006" }, "Face mask"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_HARD, new string[] { "items_ho_ok007" }, "Small Sunscreen Bottle"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_ok008" }, "Scuba Regulator"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_ok009" }, "Diving Weights"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_ok010" }, "Scuba Air Tank (without regulator)"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_ho_ok011" }, "Loose Batteries"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_ho_ok012" }, "Brooch"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_ok013" }, "Refrigerator Magnets"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_HARD, new string[] { "items_ho_ok014" }, "Baby Bottle"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_ho_ok015" }, "Mp3 Player"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_ok016" }, "Studio Headphones"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_ok017" }, "Spiral Notebook"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_ok018" }, "Foil Wrapped Banana"),

        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_ok001" }, "Poker Chips"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_ok002" }, "Playing Cards"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_ok003" }, "Dice"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_ok004" }, "High Heels"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_ok005" }, "Hotel Bathrobe"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_ok006" }, "Cowboy Boots"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lv_ok007" }, "Hotel Toiletries"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lv_ok008" }, "Diamond Ring"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lv_ok009" }, "Wallet"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_lv_ok010" }, "Dentures"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lv_ok011" }, "Nail Clippers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lv_ok012" }, "Prosthetic Foot"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_ok013" }, "Necktie"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_ok014" }, "Chess Set"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lv_ok015" }, "Souvenir Rock"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_ok016" }, "Granola Bar"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_ok017" }, "Hiking Boots"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lv_ok018" }, "Polarized Sunglasses"),

        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok001" }, "Pizza"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok002" }, "Sub Sandwich"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok003" }, "Baseball Glove"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok004" }, "Harmonica"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok005" }, "Fedora"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok006" }, "Chewing Gum"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok007" }, "Gold Chains"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok008" }, "3 Finger 'Love' Ring"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok009" }, "3 Finger 'Hate' Ring"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok010" }, "Sneakers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_ch_ok011" }, "Jaw Harp"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ch_ok012" }, "Can Opener"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok013" }, "Lip Balm"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok014" }, "Fanny Pack"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_ch_ok015" }, "Fancy Necklace"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok016" }, "Football Helmet"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ch_ok017" }, "Souvenir Bottle Opener"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_ok018" }, "Neck Pillow"),

        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_ok001" }, "Ski Boots"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_ok002" }, "Knitted Cap"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok003" }, "Souvenir Belt Buckle"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok004" }, "Silver Dollar"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok005" }, "Prospectors Pan"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_ok006" }, "Wool Scarf"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok007" }, "Tent"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok008" }, "Camping Stove"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok009" }, "Large Carabiner"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok010" }, "Small Carabiner"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok011" }, "Ski Goggles"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_ok012" }, "Ski Mask"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_ok013" }, "Snowboard Boots"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_ok014" }, "Souvenir Mug"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok015" }, "Tin Cup"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok016" }, "Camping Spork"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok017" }, "Compass"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok018" }, "GPS Unit"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_ok019" }, "Sleeping Bag"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_ok020" }, "Mink scarf"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok021" }, "Electric Heated Insoles"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok022" }, "Ski Mulitool"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok023" }, "Camping Straps"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok024" }, "Climbing Rope"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok025" }, "Lock"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok026" }, "Avalanche Beacon"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok027" }, "Hot Water Bottle (Empty)"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok028" }, "Walkie Talkies"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_ok029" }, "Ski Helmet"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok030" }, "Heavy Duty Flashlight"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok031" }, "Helmet Light"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_ok032" }, "Electric Lantern"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_ok033" }, "Bearskin"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_ok034" }, "Wool Underwear"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_as_ok035" }, "Gold Dust"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok036" }, "Large Metal Bottle"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok037" }, "Soup Ladle"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_ok038" }, "Gold Nugget"),

        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok001" }, "Souvenir Buckingham Palace"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok002" }, "Tin Soldier"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok003" }, "Nutcracker"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lo_ok004" }, "Folding Bicycle"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_ok005" }, "Gold Wristwatch"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok006" }, "Ham Sandwich"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok007" }, "Sausage"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok008" }, "Galoshes"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok009" }, "Compact Umbrella"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok010" }, "Canned Meat"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok011" }, "Designer Glasses"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok012" }, "Toy Robot"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok013" }, "Pipe"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok014" }, "Tobacco"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok015" }, "Nice Belt"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok016" }, "Suspenders"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok017" }, "Christmas Ham"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok018" }, "Bowtie"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok019" }, "Clothes Hanger"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_ok020" }, "Cufflinks"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_ok021" }, "Hoop Earrings"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok022" }, "Raincoat"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_ok023" }, "Baby Doll"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_ok024" }, "Remote Control"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_ok025" }, "Remote Control Helicopter"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_ok026" }, "Tin Of Candies"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok027" }, "Cane"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok028" }, "Medal"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_ok029" }, "Chocolate Eggs"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok030" }, "Souvenir Big Ben"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok031" }, "Souvenir Tower Bridge"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_ok032" }, "Spy Camera"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_ok033" }, "Metal Bookmark"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok034" }, "Business Card Case"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok035" }, "Bowler Hat"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_ok036" }, "Studded Collar"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_ok037" }, "Nose Hair Clippers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_ok038" }, "Silver Spoon"),

        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_mo_ok001" }, "Freeze Dried Ice Cream"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_mo_ok002" }, "Ant Farm"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_mo_ok003" }, "Light Bulb"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_mo_ok004" }, "Magnet"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_HARD, new string[] { "items_mo_ok005" }, "Small Test Tube"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_mo_ok006" }, "Pistol Grip Tool"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_mo_ok007" }, "Moon Rock"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_mo_ok008" }, "Orange in Foil"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_mo_ok009" }, "Moon Boots"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_mo_ok010" }, "Space Helmet"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_mo_ok011" }, "Telescope"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_mo_ok012" }, "Space Gloves"),

        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed001.organic" }, "Apple"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed002.organic" }, "Banana"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed003.organic" }, "Book"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed004.organic" }, "Bra"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed005.nonorganic" }, "Brush"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed006.organic" }, "Comb"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed007.organic" }, "Football"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed008.nonorganic" }, "Glasses 1"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed009.metallic", "sim_item_allowed009.organic" }, "Headphones"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed010.metallic", "sim_item_allowed010.organic" }, "High Heels"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed011.organic" }, "Panties"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed012.metallic", "sim_item_allowed012.organic" }, "Pants"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed013.organic" }, "T-Shirt"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed014.organic" }, "Shirt"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed015.metallic", "sim_item_allowed015.organic" }, "Shoe"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed016.organic" }, "Shorts"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed017.organic" }, "Sock"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed018.nonorganic" }, "Toothbrush"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed019.organic" }, "Towel"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed020.organic" }, "Underwear"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed021.nonorganic" }, "Small Wallet"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed022.metallic", "sim_item_allowed022.organic" }, "Big Headphones"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed023.metallic", "sim_item_allowed023.organic" }, "Bottle Opener"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed024.organic" }, "Box of Candy"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed025.organic" }, "Box of Chocolates"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed026.metallic" }, "Bracelet"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed027.metallic" }, "Camera"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed028.metallic" }, "Camera"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed029.organic" }, "Candy Bar"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed030.metallic" }, "Smart Phone"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed031.metallic", "sim_item_allowed031.organic" }, "Cell Phone Charger"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed032.nonorganic" }, "Contact Lens Carrier"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed033.metallic", "sim_item_allowed033.organic" }, "Wrist Watch"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed034.metallic", "sim_item_allowed034.organic" }, "Electric Toothbrush"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed035.metallic" }, "Flashlight"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed036.metallic" }, "Glasses"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed037.organic" }, "Gummi Worms"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed038.metallic", "sim_item_allowed038.organic" }, "Handheld Game Console"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed039.metallic" }, "Keys"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed040.metallic" }, "Keys"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed041.organic" }, "Leather Gloves"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed042.metallic" }, "Loose Change"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed043.metallic" }, "Loose Change"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed044.organic" }, "Mittens"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed045.metallic" }, "Magnifying Glass"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed046.metallic" }, "Peanut Can"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed047.organic" }, "Pencil"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed048.organic" }, "Potato Chips"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed049.metallic", "sim_item_allowed049.nonorganic" }, "Stethescope"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed050.organic" }, "Tampons"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed051.organic" }, "Travel Shampoo"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed052.nonorganic" }, "Travel Toothbrush"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed053.organic" }, "Travel Toothpaste"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed054.metallic" }, "4 Inch Scissors"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed055.metallic" }, "6 Inch Pliers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed056.metallic", "sim_item_allowed056.organic" }, "6 Inch Screw Driver"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed057.organic" }, "Bag of Baby Formula"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed058.nonorganic" }, "Ball"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed059.metallic", "sim_item_allowed059.organic" }, "Radio"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed060.metallic", "sim_item_allowed060.organic" }, "Calculator"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed061.metallic", "sim_item_allowed061.organic" }, "Corkscrew"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed062.organic" }, "Deodorant"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed063.organic" }, "Toiletries"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed064.metallic" }, "Ear Buds"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed065.metallic" }, "Earrings"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed066.metallic" }, "Ebook Reader"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed067.metallic", "sim_item_allowed067.organic" }, "Electric Shaver"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed068.metallic", "sim_item_allowed068.organic" }, "Electric Trimmer"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed069.organic" }, "Empty Soda Bottle"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed070.organic" }, "Flowers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed071.metallic", "sim_item_allowed071.organic" }, "Hair Dryer"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed072.nonorganic" }, "Hair Pick"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_allowed073.metallic" }, "Handcuffs"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_allowed074.metallic", "sim_item_allowed074.organic" }, "Knitting Needles"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_allowed075.metallic", "sim_item_allowed075.organic" }, "Laptop Charger"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_PLASTIC, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_allowed076.metallic", "sim_item_allowed076.nonorganic", "sim_item_allowed076.organic" }, "Necklace"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_allowed077.organic" }, "Package of Hotdogs"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_allowed078.metallic" }, "Paper Clip"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_allowed079.metallic" }, "Pen"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_allowed080.organic" }, "Perscription Pills"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed081.organic" }, "Flip Flops"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed082.nonorganic" }, "Snorkel"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed083.organic" }, "Lei"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed084.nonorganic" }, "Flippers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed085.nonorganic", "sim_item_allowed085.organic" }, "Face Mask"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed086.nonorganic" }, "Small Sunscreen Bottle"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed087.metallic" }, "Loose Batteries"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed088.metallic" }, "Refrigerator Magnets"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed089.organic" }, "Baby Bottle"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed090.metallic" }, "MP3 Player"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed091.metallic" }, "Studio Headphones"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed092.metallic", "sim_item_allowed092.organic" }, "Spiral Notebook"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed093.organic" }, "Playing Cards"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed094.metallic", "sim_item_allowed094.organic" }, "High Heels"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed095.organic" }, "Hotel Bathrobe"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed096.organic" }, "Cowboy Boots"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed097.organic" }, "Hotel Toiletries"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed098.metallic" }, "Diamond Ring"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed099.nonorganic" }, "Wallet"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed100.metallic" }, "Nail Clippers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed101.organic" }, "Necktie"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed102.organic" }, "Chess Set"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed103.organic" }, "Granola Bar"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed104.metallic", "sim_item_allowed104.organic" }, "Hiking Boots"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed105.nonorganic" }, "Polarized Sunglasses"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed106.organic" }, "Baseball Glove"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed107.metallic" }, "Harmonica"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed108.organic" }, "Fedora"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed109.organic" }, "Chewing Gum"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed110.organic" }, "Sneakers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed111.metallic" }, "Can Opener"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed112.organic" }, "Lip Balm"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed113.organic" }, "Fanny Pack"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed114.metallic" }, "Fancy Necklace"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed115.metallic" }, "Souvenir Bottle Opener"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed116.organic" }, "Neck Pillow"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed117.metallic", "sim_item_allowed117.organic" }, "Ski Boots"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed118.organic" }, "Knitted Cap"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed119.metallic" }, "Souvenir Belt Buckle"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed120.metallic" }, "Silver Dollar"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed121.nonorganic" }, "Prospector's Pan"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed122.organic" }, "Wool Scarf"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed123.organic" }, "Tent"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed124.metallic" }, "Camping Stove"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed125.metallic" }, "Large Carabiner"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed126.metallic" }, "Small Carabiner"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed127.nonorganic", "sim_item_allowed127.organic" }, "Ski Goggles"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed128.organic" }, "Ski Mask"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed129.organic" }, "Snowboard Boots"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed130.organic" }, "Souvenir Mug"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed131.metallic" }, "Tin Cup"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed132.metallic" }, "Camping Spork"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed133.metallic" }, "Compass"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed134.metallic" }, "GPS Unit"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed135.organic" }, "Sleeping Bag"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed136.organic" }, "Mink Scarf"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed137.metallic", "sim_item_allowed137.organic" }, "Camping Straps"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed138.organic" }, "Climbing Rope"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed139.metallic" }, "Lock"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed140.metallic", "sim_item_allowed140.organic" }, "Walkie Talkies"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed141.metallic", "sim_item_allowed141.nonorganic" }, "Ski Helmet"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed142.metallic" }, "Heavy Duty Flashlight"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed143.nonorganic" }, "Helmet Light"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed144.organic" }, "Wool Underwear"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed145.metallic" }, "Gold Wristwatch"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed146.organic" }, "Ham Sandwich"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed147.organic" }, "Sausage"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed148.organic" }, "Galoshes"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed149.metallic" }, "Compact Umbrella"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed150.metallic" }, "Designer Glasses"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed151.metallic" }, "Toy Robot"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed152.organic" }, "Pipe"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed153.metallic" }, "Tobacco"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed154.metallic", "sim_item_allowed154.organic" }, "Nice Belt"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed155.organic" }, "Bowtie"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed156.metallic" }, "Clothes Hanger"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed157.metallic" }, "Cufflinks"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_allowed158.nonorganic" }, "Raincoat"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed159.metallic" }, "Tin of Candies"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed160.metallic" }, "Spy Camera"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed161.metallic" }, "Business Card Case"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed162.organic" }, "Bowler Hat"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed163.metallic" }, "Silver Spoon"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed164.organic" }, "Freeze Dried Ice Cream"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_allowed165.organic" }, "Teddy Bear"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed166.metallic" }, "Hoop Earrings"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited036.metallic" }, "8 Inch Pliers"),
        new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited048.metallic", "sim_item_prohibited048.organic" }, "Hammer")
    };

    /// <summary>
    /// Prohibited definitions, tagged LET_ILLEGAL by InitializeItemBoxes. Entries use the same
    /// constructor shape as the legal table. A multi-layer entry needs one material per sprite
    /// name, in the same order, because CreateLayers and Render colour layer i by material i. An
    /// entry's position is its m_Id, so appending keeps existing ids stable while inserting shifts
    /// later ones. Sprite names from the legal table may also appear here; each entry gets its own
    /// loaded sprite array.
    /// </summary>
    static sBaggageItemDefinition[] s_aIllegalBagItemDefs =
	{
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL  }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal001" }, "Aluminum Bat"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL  }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal002" }, "Axe"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal003" }, "Big bomb"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal004" }, "Crossbow"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal005" }, "Crowbar"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal006" }, "Gasoline Can"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal007" }, "Hammer"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal008" }, "Harpoon Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal009" }, "Ice Skates"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal010" }, "Large Water"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal011" }, "Machete"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal012" }, "Morning Star"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal013" }, "Pistol"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal014" }, "Scissors"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal015" }, "Shotgun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal016" }, "Tommy Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_EASY, new string[] { "item_illegal017" }, "Wine Bottle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal018" }, "Drugs"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal019" }, "Brass Knuckles"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal020" }, "Bullets"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal021" }, "Derringer"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal022" }, "Stick of Dynamite"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal023" }, "Electric Drill"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal024" }, "Fireworks"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal025" }, "Grenade"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal026" }, "Hip Flask"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal027" }, "Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal028" }, "Large Toothpaste"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal029" }, "Nunchucks"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal030" }, "Pizza Cutter"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal031" }, "Revolver"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal032" }, "Semi Polymer Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal033" }, "Severed Hand"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal034" }, "Shampoo bottle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal035" }, "Shark Jaw"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal036" }, "Sling Shot"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal037" }, "Small Bomb"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal038" }, "Snow Globe"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal039" }, "Soda Bottle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal040" }, "Soda Can"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal041" }, "Spray Can"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal042" }, "Straight Razor"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal043" }, "Ninja Star"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "item_illegal044" }, "Wooden Bat"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal045" }, "8-inch Pliers"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal046" }, "8-inch Screw Driver"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal047" }, "Arrow"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal048" }, "Blow Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal049" }, "Bomb Part"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal050" }, "Bomb Part"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal051" }, "Bomb Part"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal052" }, "Box Cutter"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal053" }, "Drugs"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal054" }, "Cell Phone Bomb"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal055" }, "Ceramic Gun"),	
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal056" }, "Cherry Bombs"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal057" }, "Chocolate Milk"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal058" }, "Counterfeit Money"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal059" }, "Darts"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal060" }, "Doctors Scalpel"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal061" }, "Gun Part"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal062" }, "Gun Part"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal063" }, "Gun Part"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal064" }, "Hobby Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal065" }, "Ice Pick"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal066" }, "Illegal Pills"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal067" }, "Killer Hot Pepper"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal068" }, "Lighter"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal069" }, "Mace"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal070" }, "Nails"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal071" }, "Pocket Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal072" }, "Poison Dart Frog"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal073" }, "Sharp Stick"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal074" }, "Shoe Bomb"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal075" }, "Straight Razor"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal076" }, "Switchblade"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal077" }, "Tazer"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal078" }, "Venomous Snake"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "item_illegal079" }, "Virus Filled Syringe"),

		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal080" }, "Ceramic Gun Part"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal081" }, "Ceramic Gun Part"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal082" }, "Ceramic Gun Part"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal083" }, "Ceramic Knife"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal084" }, "Cyanide Capsule"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal085" }, "Dangerously Smelly Cheese"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal086" }, "Deadly Spider"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal087" }, "Explosive Toothpaste"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal088" }, "Explosive Underwear"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal089" }, "Flammable Glue"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal090" }, "Matches"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal091" }, "Severed Finger"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal092" }, "Small Poison Vial"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal093" }, "Teddy Bear Bomb"),
		new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal094" }, "Trace Narcotics"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "item_illegal095" }, "Full Water Gun"),

		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_ho_illegal001" }, "Large Fish Hook"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ho_illegal002" }, "Diving Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_illegal003" }, "Scuba Air Tank (with regulator)"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_illegal004" }, "Large Sunscreen Bottle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_EASY, new string[] { "items_ho_illegal005" }, "Conch Shell With Concealed Drugs"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_ho_illegal006" }, "Conch Shell With Ceramic Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_ho_illegal007" }, "Lei-O-Mano"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_ho_illegal008" }, "Ka'ane (Lua Garote)"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_illegal009" }, "Can Of Beer"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_ho_illegal010" }, "Pahi (Wooden Knife)"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_ho_illegal011" }, "Brooch Stiletto"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ho_illegal012" }, "Steak Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ho_illegal013" }, "Grill Fork"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_illegal014" }, "Jar Of Acid"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_illegal015" }, "Paint Thinner"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_ho_illegal016" }, "Kubotan Keychain"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_HARD, new string[] { "items_ho_illegal017" }, "Juice Box"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ho_illegal018" }, "Liquid Bomb"),

		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_illegal001" }, "Dagger"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_illegal002" }, "Knuckle Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lv_illegal003" }, "Whiskey Bottle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lv_illegal004" }, "Vampire Dentures"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lv_illegal005" }, "Awl"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lv_illegal006" }, "Hotel Cutlery"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lv_illegal007" }, "Scorpion"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_lv_illegal009" }, "Stone Arrow Head"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lv_illegal008" }, "Stone Spear Head"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lv_illegal010" }, "Spurs"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lv_illegal011" }, "Blasting Caps"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_lv_illegal012" }, "Shish Kabob"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_illegal013" }, "Small Hatchet"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "items_lv_illegal014" }, "Exploding Cigarette"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_lv_illegal015" }, "Angle Grinder"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_lv_illegal016" }, "Noose"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lv_illegal017" }, "Butterfly Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lv_illegal018" }, "Pickle Jar"),

		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal001" }, "Snub Nose Revolver"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal002" }, "Spiked Knuckles"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal003" }, "Garrote"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal004" }, "Night Stick"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal005" }, "Hacksaw"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal006" }, "Shiv"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal007" }, "Fire Crackers"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal008" }, "Pen Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal009" }, "Spiked Club"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal010" }, "Sub Machine Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_ch_illegal011" }, "Shotgun Shells"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal012" }, "Mallet"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ch_illegal013" }, "Collapsable Baton"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal014" }, "Multitool With Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_ch_illegal015" }, "Revolver Pieces"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal016" }, "Keyhole Saw"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal017" }, "Circle Saw Blade"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_ch_illegal018" }, "Souvenir Letter Opener"),

		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_illegal001" }, "Propane Tank"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal002" }, "Survival Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal003" }, "Crampons"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal004" }, "Ice Axe"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal005" }, "Camping Saw"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_illegal006" }, "Bladder Hydration System"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal007" }, "Flare Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal008" }, "Pick Axe"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal009" }, "Ski Pole"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal010" }, "Uranium Rod"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal011" }, "Gunpowder"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal012" }, "Compound Bow"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal013" }, "Hunting Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_illegal014" }, "BB Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal015" }, "Whiskey Jug"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_illegal016" }, "Gooseberry Jam"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal017" }, "Bull Horn"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal018" }, "Meat Cleaver"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_illegal019" }, "Sharp Rock"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal020" }, "Hunting Rifle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_illegal021" }, "Hunting Rifle Barrel"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_illegal022" }, "Hunting Rifle Stock"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_as_illegal023" }, "Hunting Rifle Bolt"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_illegal024" }, "Tent Pegs"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal025" }, "Hot Water Bottle (full)"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_illegal026" }, "Sharp Bear Tooth Neckless"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_illegal027" }, "Kerosene Lantern"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_illegal028" }, "Camping Stove With Tank"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_illegal029" }, "Bear Repellent"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal030" }, "Shovel"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal031" }, "Chainsaw"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_illegal032" }, "Hot Branding Iron"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_illegal033" }, "Axe Head"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_illegal034" }, "Shears"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_as_illegal035" }, "Bow Saw"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_illegal036" }, "Emergency Flares"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_as_illegal037" }, "Bear Trap"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "items_as_illegal038" }, "Grill Starters"),

		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_illegal001" }, "Smuggled Baby"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal002" }, "Cane Sword"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_illegal003" }, "Bayonette"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_illegal004" }, "Pickled Eggs In Vinager"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_illegal005" }, "Worcestershire Sauce"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_illegal006" }, "Pint Of Bitter"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal007" }, "Toy Robot Bomb"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal008" }, "Table Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal009" }, "Spy Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lo_illegal010" }, "Wristwatch Garrote"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_illegal011" }, "Antique German Grenade"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_illegal012" }, "Ornate Dagger"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_illegal013" }, "Old Fashioned Bomb"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_illegal014" }, "Antique Flintlock Pistol"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal015" }, "Hunting Boomerang"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal016" }, "Cat O Nine Tails"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal017" }, "Broken Glass Bottle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_illegal018" }, "Socket Wrench"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lo_illegal019" }, "Cyanide Capsules"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lo_illegal020" }, "Sharpened Toothbrush"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal021" }, "Drug Filled Souvenir"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lo_illegal022" }, "Big Ben With Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal023" }, "Umbrella With Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lo_illegal024" }, "3d Printed Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal025" }, "Pen Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal026" }, "Folding Revolver"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal027" }, "Bowler Hat With Bladed Rim"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_VOLATILE }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal028" }, "Opium Poppies"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lo_illegal029" }, "Carbon Belt Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lo_illegal030" }, "Wooden Stake"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_illegal031" }, "Iron Stake"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_illegal032" }, "Cricket Bat"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_illegal033" }, "Blow Torch"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_lo_illegal034" }, "Sharpened Spoon"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_lo_illegal035" }, "Billy Club"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_illegal036" }, "Ninja Claws"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "items_lo_illegal037" }, "Meat Hook"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_lo_illegal038" }, "Key Knife"),

		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_mo_illegal001" }, "Ray Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_mo_illegal002" }, "Alien Parasite"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_HARD, new string[] { "items_mo_illegal003" }, "Drink Bag"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_LIQUID }, eBagItemDifficulty.BID_HARD, new string[] { "items_mo_illegal004" }, "Large Test Tube"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_mo_illegal005" }, "Lawn Dart"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_mo_illegal006" }, "Laser Pistol"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_mo_illegal007" }, "Mini Torch"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_mo_illegal008" }, "Laser Sword"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "items_mo_illegal009" }, "Space Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "items_mo_illegal010" }, "Space Grenade"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "items_mo_illegal011" }, "Hobby Rocket"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "items_mo_illegal012" }, "Alien Eggs"),

		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited001.metallic" }, "Aluminum Bat"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited002.metallic", "sim_item_prohibited002.organic" }, "Big Bomb"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited003.metallic", "sim_item_prohibited003.organic" }, "Crossbow"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited004.metallic" }, "Crowbar"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC, eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited005.organic", "sim_item_prohibited005.nonorganic" }, "Gasoline Can"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited006.metallic" }, "Harpoon Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC, eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited007.organic", "sim_item_prohibited007.nonorganic" }, "Large Water"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited008.metallic", "sim_item_prohibited008.organic" }, "Machete"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited009.metallic", "sim_item_prohibited009.organic" }, "Morning Star"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited010.metallic" }, "Pistol"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited011.metallic" }, "Scissors"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited012.metallic", "sim_item_prohibited012.organic" }, "Shotgun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited013.metallic", "sim_item_prohibited013.organic" }, "Tommy gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited014.nonorganic", "sim_item_prohibited014.organic" }, "Wine Bottle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited015.metallic" }, "Brass Knuckles"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited016.metallic" }, "Bullets"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited017.metallic", "sim_item_prohibited017.organic" }, "Derringer"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited018.organic" }, "Dynamite Stick"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited019.metallic" }, "Electric Drill"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited020.organic" }, "Fireworks"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited021.metallic" }, "Grenade"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited022.metallic" }, "Hip Flask"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited023.metallic" }, "Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited024.organic" }, "Large Toothpaste"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited025.metallic", "sim_item_prohibited025.organic" }, "Nunchucks"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited026.metallic", "sim_item_prohibited026.organic" }, "Revolver"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited027.metallic", "sim_item_prohibited027.organic" }, "Semi Polymer Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited028.organic" }, "Shampoo Bottle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited029.organic" }, "Sling Shot"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited030.metallic", "sim_item_prohibited030.nonorganic" }, "Snow Globe"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited031.organic" }, "Soda Bottle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited032.metallic" }, "Soda Can"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited033.metallic" }, "Straight Razor"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited034.metallic" }, "Ninja Star"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited035.organic" }, "Wooden Bat"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited036.metallic" }, "8 Inch Pliers"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited037.metallic", "sim_item_prohibited037.organic" }, "8 Inch Screw Driver"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited038.metallic", "sim_item_prohibited038.organic" }, "Arrow"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited039.metallic", "sim_item_prohibited039.organic" }, "Blow Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited040.metallic", "sim_item_prohibited040.organic" }, "Box Cutter"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited041.organic" }, "Drugs"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited042.nonorganic" }, "Ceramic Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited043.organic" }, "Cherry Bombs"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited044.metallic" }, "Darts"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited045.metallic" }, "Doctors Scalpel"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited046.metallic", "sim_item_prohibited046.organic" }, "Axe"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited047.metallic" }, "Gun Part"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited048.metallic", "sim_item_prohibited048.organic" }, "Hammer"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited049.metallic" }, "Hobby Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited050.metallic" }, "Ice Pick"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited051.metallic" }, "Nails"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited052.metallic" }, "Pocket Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited053.organic" }, "Shoe Bomb"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited054.metallic" }, "Straight Razors"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited055.metallic" }, "Switchblade"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited056.metallic", "sim_item_prohibited056.organic" }, "Tazer"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_prohibited057.nonorganic" }, "Ceramic Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_prohibited058.organic" }, "Teddy Bear Bomb"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited059.metallic", "sim_item_prohibited059.organic" }, "Diving knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited060.nonorganic" }, "Large Sunscreen Bottle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited061.organic" }, "Can of Beer"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited062.organic" }, "Pahi (wooden knife)"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited063.metallic" }, "Steak Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited064.metallic" }, "Grill Fork"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited065.nonorganic" }, "Jar of Acid"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited066.nonorganic" }, "Paint Thinner"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited067.metallic" }, "Kubotan Keychain"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited068.organic" }, "Juice Box"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited069.nonorganic", "sim_item_prohibited069.organic" }, "Liquid Bomb"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited070.metallic" }, "Dagger"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited071.metallic" }, "Knuckle Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited072.nonorganic" }, "Whiskey Bottle"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited073.metallic" }, "Awl"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited074.metallic" }, "Hotel Cutlery"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited075.metallic" }, "Small Hatchet"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited076.metallic" }, "Butterfly Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited077.metallic", "sim_item_prohibited077.organic" }, "Snub Nose Revolver"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited078.metallic" }, "Spiked Knuckles"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited079.metallic" }, "Garrote"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited080.organic" }, "Night Stick"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited081.metallic" }, "Hacksaw"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited082.metallic", "sim_item_prohibited082.organic" }, "Shiv"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited083.organic" }, "Sparklers"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited084.metallic" }, "Sub Machine Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited085.organic" }, "Mallet"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited086.metallic" }, "Multitool with Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited087.metallic", "sim_item_prohibited087.organic" }, "Revolver Pieces"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited088.metallic", "sim_item_prohibited088.organic" }, "Keyhole Saw"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited089.metallic" }, "Circle Saw Blade"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited090.metallic" }, "Souvenir Letter Opener"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited091.metallic" }, "Survival Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited092.metallic" }, "Ice Axe"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited093.metallic" }, "Camping Saw"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited094.organic" }, "Flare Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited095.metallic" }, "Ski Pole"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited096.organic" }, "Compound Bow"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited097.metallic", "sim_item_prohibited097.organic" }, "Hunting Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "sim_item_prohibited098.metallic", "sim_item_prohibited098.organic" }, "Meat Cleaver"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited099.organic" }, "Emergency Flares"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited100.metallic" }, "Bayonette"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited101.metallic" }, "Table Knife"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_prohibited102.metallic" }, "Spy Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited103.metallic", "sim_item_prohibited103.organic" }, "Antique Flintlock Pistol"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_prohibited104.nonorganic" }, "3d Printed Gun"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_MEDIUM, new string[] { "sim_item_prohibited105.metallic", "sim_item_prohibited105.organic" }, "Small bomb"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_HARD, new string[] { "sim_item_allowed061.metallic", "sim_item_allowed061.organic" }, "Corkscrew"),
		new sBaggageItemDefinition(new eBaggageMaterial[] { eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_VERY_HARD, new string[] { "sim_item_allowed074.metallic", "sim_item_allowed074.organic" }, "Knitting Needles"),
	};

    /// <summary>
    /// Rare definitions, tagged LET_RARE. Each entry here has one sprite name and one material, so
    /// every rare item is drawn as a single layer, and each uses the easiest difficulty value.
    /// SetMark reports a rare find to analytics before any illegal check, and Render puts rare
    /// items in the highlighted X-ray group even though their legal bit comes from Init's bLegal.
    /// </summary>
    static sBaggageItemDefinition[] s_aRareBagItemDefs =
    {
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare000" }, "The Lost Diamond of Koonga Boonga"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare001" }, "George Washington's Wooden Teeth"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare002" }, "The TSA Agent 'Larry' action figure"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare003" }, "The TSA Agent 'Buzz' action figure"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare004" }, "The TSA Agent 'Haskins' action figure"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare005" }, "The Lost crown of King Knut"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare006" }, "The Worlds Smallest Elephant"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare007" }, "Ben Franklin's Key"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare008" }, "Queen Mary's necklace"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare009" }, "Caesar's gold wreath"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare010" }, "Captain Cook's Silver hook"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare011" }, "The Lost Phone prototype"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare012" }, "Hitler's Brain"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare013" }, "The Roswell Microfilm"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare014" }, "The Lost Vermeer"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare015" }, "Wyatt Erp's Sheriffs star"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare016" }, "Baseball Signed by Babe Ruth"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare017" }, "The Worlds Oldest Fruit Cake"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare018" }, "Presidential Birth Certificate"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare019" }, "The Golden Eye of Horace"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare020" }, "The Silver Nose of Tycho Brahe"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare021" }, "The Last Dodo Egg"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare022" }, "The Worlds Luckiest Rabbits Foot"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare023" }, "The Lost Shakespeare Manuscript"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare024" }, "The Map to Blackbeards Treasure"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare025" }, "Mahatma Ghandi's Glasses"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare026" }, "Robin Hood's hat"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare027" }, "Friedrich Nietzsche's Mustache"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare028" }, "Davy Crocket's Coonskin Cap"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare029" }, "The worlds boringest rock"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare030" }, "Santa claus' hat"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare031" }, "The Worlds Luckiest Horseshoe"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare032" }, "The Magic Mirror"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare033" }, "Sacagawea's Feather"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare034" }, "Napoleon's Medal"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare035" }, "Laika's Chew Toy"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_PLASTIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare036" }, "The Pilgrims Buckle"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_METAL }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare037" }, "Sir Galahad's Gauntlet"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare038" }, "The Shell of Atlantis"),
        new sBaggageItemDefinition( new eBaggageMaterial[] { eBaggageMaterial.BM_ORGANIC }, eBagItemDifficulty.BID_EASY, new string[] { "item_rare039" }, "The Gordian Knot"),
    };
};
