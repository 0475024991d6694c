// Stand-in for RadarSystem, the hero's radar, which is not among these sources: it is only switched
// on and off.
using UnityEngine;

public class RadarSystem : MonoBehaviour {
}
