using UnityEngine;

/// <summary>
/// A point around the hero. An enemy that claims it sets Assigned, so no other enemy takes it.
/// </summary>
public class Point : MonoBehaviour {
	public bool Assigned;
}
