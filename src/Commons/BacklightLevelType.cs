namespace GardeVo.Commons
{
    /// <summary>
    /// Levels as the driver helper reports them. Auto to Level_2 take the numbers of
    /// EnumKbdBackLightStatus AUTO, OFF, LOW and HIGH; DisabledOff means the mode can't be used.
    /// </summary>
    public enum BacklightLevelType
    {
        Auto,
        Off,
        Level_1,
        Level_2,
        DisabledOff
    }
}
