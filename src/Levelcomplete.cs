using UnityEngine;

/// <summary>
/// The number of the level that follows the one just finished.
/// </summary>
public class Levelcomplete : MonoBehaviour {
	public static int nextlevel;
}
