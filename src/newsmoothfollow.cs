using UnityEngine;

/// <summary>
/// The level camera's follow script; the end screens clear showbtns.
/// </summary>
public class newsmoothfollow : MonoBehaviour {

	public static bool showbtns;
}
