/// <summary>
/// Names of the PlayerPrefs keys that the shop and the purchases share.
/// </summary>
public class gameEnum {
	public const string Amount = "Amount";
	public const string LevelsUnlocked = "LevelsUnlocked";
	public const string Gun2unlocked = "Gun2unlocked";
	public const string Gun3unlocked = "Gun3unlocked";
	public const string Gun4unlocked = "Gun4unlocked";
	public const string Gun5unlocked = "Gun5unlocked";
	public const string Gun6unlocked = "Gun6unlocked";
}
