using UnityEngine;

/// <summary>
/// The level chosen on the level selection screen, as a scene name; the first level until one is chosen.
/// </summary>
public class levelselection : MonoBehaviour {
	public static string selectedlevel = "LEVEL1";
}
