/*
 * Holds the hero's health and copies it each frame into the playerLife slider, while B and N pause
 * and resume the game through Time.timeScale. ApplyDamage, reached by SendMessage, subtracts
 * damage only while HeroPhysic reports the hero alive, shows bloodHit for half a second and plays
 * clipGetHit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Player : MonoBehaviour {
	
	private AudioSource srcGetHit;

	void Start () {
		srcGetHit=gameObject.AddComponent<AudioSource>();
	}

	public float health=100.0f;
	public GameObject bloodHit,bloodDead;

	public Slider playerLife;
	public bool isAlive=true;
	private bool deathOnce;
	private AudioSource srcAttack;
	public AudioClip clipGetHit;

	void Update () {
		if(Input.GetKeyDown(KeyCode.B)){
			Time.timeScale=0;
		}
		if(Input.GetKeyDown(KeyCode.N)){
			Time.timeScale=1;
		}

		playerLife.value=health;
	}
		
	void ApplyDamage(float val){
		if(GetComponent<HeroPhysic>().isAlive){
			health-=val;
			bloodHit.SetActive(true);
			StartCoroutine(waitblood());
			srcGetHit.clip=clipGetHit;
			srcGetHit.Play();
		}

	}


	IEnumerator waitblood(){
		yield return new WaitForSeconds (0.5f);
		bloodHit.SetActive (false);
	}
}
