// Stand-in for HeroPhysic, the hero's controller, which is not among these sources: the hero is alive.
using UnityEngine;

public class HeroPhysic : MonoBehaviour {
	public bool isAlive = true;
}
