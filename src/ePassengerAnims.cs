public enum ePassengerAnims
{
    /// <summary>
    /// Each value indexes the 10 frames of sPassengerDefinition.m_aFrames. Frame 1 has no name, as
    /// nothing plays it.
    /// </summary>
    PA_STANDDOWN,
    PA_WALK_UP = 2,
    PA_WALKRIGHT,
    PA_WALKLEFT_BAG,
    PA_WALKRIGHT_BAG,
    PA_WALKDOWN,
    PA_WALKDOWN_BAG,
    PA_KNOCKED,
    PA_GRABBED
};
