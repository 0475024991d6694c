/*
 * Drives one enemy each frame. Update finds every object tagged NinjaAI, and if no other one
 * stands within remainDifference, it chases the player once OnTriggerEnter has set isfollow;
 * otherwise it claims a free Point from targetArroundPlayer and walks toward it. Within
 * attackRange it faces the player and starts a random attack clip whenever none is playing.
 * ApplyDamage, reached by message, plays hit clips until health reaches zero. It then plays death,
 * releases its Point, and after three seconds leaves a coinBox and destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class NinjaAI : MonoBehaviour {
	
	void Start () {
		controller=GetComponent<CharacterController>();
		animation.clip=idle; 
		animation.wrapMode=WrapMode.Loop;
		animation.Play();
		// An object tagged Player must exist when Start runs, because its transform is read every
		// frame for distance and facing.
		player=GameObject.FindGameObjectWithTag("Player").transform;
	}

	private CharacterController controller;
	public GameObject bloodHit,bloodDead;
	private Vector3 moveDirection=Vector3.zero;
	public float maxForwardSpeed=6.0f;
	public float gravity = 20.0f;
	private bool deathOnce;
	public List<AnimationClip> attacks=new List<AnimationClip>();
	public List<AnimationClip> getHit=new List<AnimationClip>();
	public bool isAlive=true;
	public float health=100.0f;
	public float attackRange=2.0f;
	public bool isAttack;
	public float speed=1.0f;
	private Transform player;
	public AnimationClip idle,death,Run;

	public GameObject[] targetArroundPlayer;
	private GameObject[] Enemies;
	private GameObject targetFollow;
	public GameObject  coinBox;
	public float remainDifference;
	private float AIDistance;
	private bool IsNear;
	private bool isAssigned, isfollow;
	void Update () {

		Enemies=GameObject.FindGameObjectsWithTag("NinjaAI");
		float distanceToPlayer=Vector3.Distance(player.transform.position,transform.position);
		
		if(health>0.0f){
			if(distanceToPlayer<attackRange)
				isAttack=true;
			else
				isAttack=false;
		}

		for (var i = 0; i < Enemies.Length; i++) 
				{
			AIDistance=Vector3.Distance(Enemies[i].transform.position,transform.position);
					Debug.Log(Enemies[i].transform.name +"  "+AIDistance);
			// The 0.2 lower bound leaves out this enemy's own entry in Enemies, whose distance to
			// itself is zero.
			if((AIDistance<= remainDifference)&&AIDistance>0.2)
					{

							IsNear=true;
							break;
							
					}
				isAssigned = false;
				IsNear=false;
				}

		if (isAlive) {
						if(!IsNear){
							if (health > 0) {
									if (distanceToPlayer < attackRange)
											isAttack = true;
									else
											isAttack = false;
									// Chasing begins only after the player has entered this
									// trigger, and it halts at 2 units.
									if (isfollow && distanceToPlayer>=2.0f) {
											Vector3 pos = player.transform.position - transform.position;
											pos.y = 0;
											Quaternion rot = Quaternion.LookRotation (pos);
											transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 10.0f);
											if (controller.isGrounded) {
													// Horizontal speed is reset only on the ground,
													// while gravity keeps building in the air. For
													// example, 0.5 forward times a maxForwardSpeed of 6
													// gives 3 units per second.
													moveDirection = new Vector3 (0, 0, .5f);
													moveDirection = transform.TransformDirection (moveDirection);
													moveDirection *= maxForwardSpeed;
											}
											// Apply gravity
											moveDirection.y -= gravity * Time.deltaTime;
											// Move the controller
											controller.Move (moveDirection * Time.deltaTime);     
											animation.clip = Run;
											animation.wrapMode = WrapMode.Once;
											animation.Play ();
									}
							}
								
					}
					else if(IsNear && !isAttack){

						        // Takes the first Point not marked Assigned and releases any Point
						        // held before, so two enemies do not claim the same free Point in
						        // one pass.
						        if(!isAssigned){
								for(int i=0;i<targetArroundPlayer.Length;i++)
								{
									if(!targetArroundPlayer[i].GetComponent<Point>().Assigned)
										{
										if(targetFollow)
												targetFollow.GetComponent<Point>().Assigned=false;
												targetArroundPlayer[i].GetComponent<Point>().Assigned=true;
												isAssigned=true;
												targetFollow=targetArroundPlayer[i];
															break;
								}
								
								}}
						// With every point taken, the enemy waits until one is released.
						if(targetFollow){
						float distanceToPos=Vector3.Distance(targetFollow.transform.position,transform.position);
						// Within 2 units the claim clears, so the next near frame takes another
						// free Point and frees this one.
						if(distanceToPos<=2.0f)
						{
								isAssigned=false;
						}
						
						 var pos2 = targetFollow.transform.position - transform.position;
						  pos2.y = 0;
						var rot2 = Quaternion.LookRotation(pos2);
						transform.rotation = Quaternion.Slerp( transform.rotation, rot2, Time.deltaTime * 10.0f);
						// Translate moves along local z directly, bypassing the
						// CharacterController and gravity.
						gameObject.transform.Translate(0,0,Time.deltaTime*speed);

						animation.clip=Run;
						animation.wrapMode=WrapMode.Once;
						animation.Play();
						}
						}
			if(isAttack && player.GetComponent<Player>().isAlive){
				var pos = player.transform.position - transform.position;
				pos.y = 0;
				var rot = Quaternion.LookRotation(pos);
				transform.rotation = Quaternion.Slerp( transform.rotation, rot, Time.deltaTime * 10.0f);
				animation.wrapMode=WrapMode.Once;
				// With integer bounds Random.Range excludes the maximum, so the index runs from 0
				// to attacks.Count minus 1.
				int randomNumber=Random.Range(0,attacks.Count);
				// Because of WrapMode.Once the clip stops at its end, and only then does a new
				// attack start.
				if(!animation.isPlaying){
					animation.clip=attacks[randomNumber];
					animation.Play();
				}
			}
			else if(health>0){
				if(!animation.isPlaying){
					animation.clip=idle;
					animation.wrapMode=WrapMode.Once;
					animation.Play();
				}
			}
		}
		
	}

	void ApplyDamage(float val){
		health-=val;
		if (isAlive) {
			// deathOnce and isAlive make this branch run once; later hits still lower health but
			// do nothing else.
			if (health <= 0 && !deathOnce) {
				animation.Stop ();
				animation.clip = death;
				animation.wrapMode = WrapMode.Once;
				animation.Play ();
				bloodDead.SetActive (true);
				deathOnce = true;
				isAttack = false;
				isAlive = false;
				// Its point around the hero is released for the others.
				if (targetFollow)
					targetFollow.GetComponent<Point> ().Assigned = false;
				// Without its collider the body gets no further trigger contacts while the death
				// clip plays.
				Destroy (gameObject.GetComponent<Collider> ());
				StartCoroutine (wait ());
			} else {
				int randomNumber = Random.Range (0, getHit.Count);
				animation.clip = getHit [randomNumber];
				animation.Play ();
				bloodHit.SetActive (true);
				StartCoroutine (waitblood ());
			}
		}
			

	}
	IEnumerator wait(){
		yield return new WaitForSeconds (3.0f);
		Instantiate (coinBox, transform.position, transform.rotation);
		Destroy (gameObject);
	}
	IEnumerator waitblood(){
		yield return new WaitForSeconds (0.5f);
		bloodHit.SetActive (false);
	}
	void OnTriggerEnter(Collider other) {
		Debug.Log ("Script Ninga AI");
		if(other.tag == "Player")

		{    
			isfollow = true;
		}
	}

}
