public enum BundleType { Pet, BattleField }

/// <summary>
/// One bundle to download: its type and the model's name.
/// </summary>
public class BundleData
{
    public BundleType type;
    public string modName;
}
