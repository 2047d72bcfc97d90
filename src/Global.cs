/// <summary>
/// Holds one shared float constant, SpeedFactor, set to 9.
/// </summary>
public class Global
{
    public const float SpeedFactor = 9.0f;
}
