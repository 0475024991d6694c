/*
 * Loops the idle clip on the legacy Animation component at start.
 */
using UnityEngine;

public class MainMenuNinja : MonoBehaviour {
	
	public AnimationClip idle;
	
	// Use this for initialization
	void Start ()
	{
		animation.clip=idle;
		animation.wrapMode=WrapMode.Loop;
		animation.Play();
	}
}
