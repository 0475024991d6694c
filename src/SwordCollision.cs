using UnityEngine;

/// <summary>
/// This script should be attached to a Gameobject containing a Collider.
/// </summary>
public class SwordCollision : MonoBehaviour {

    // Other Gameobject
    public GameObject Player;

    // Amount of damage to apply when hitten
    public float damage = 10;

    // With which tag is the Player with this script working
    public string tag = "Player";


    /// <summary>
    /// This replaces any value set in the Inspector with the object named "_Ninja".
    /// </summary>
    void Start() {
        this.Player = GameObject.Find("_Ninja");
    }

	void Update () {
	
}

    void OnTriggerEnter(Collider other)
    {
		Debug.Log("Apply Damage : "+other.transform.name);
    	
        // Check if the Gameobject hit has the specified tag
        if (other.gameObject.CompareTag(tag))
        {
			Debug.Log(other.gameObject.name);			
			// Only reached when tag is "PlayerBones". Bone hits are then sent to the Player object
			// rather than the bone.
			if(other.gameObject.CompareTag("PlayerBones"))
			 {
				// DontRequireReceiver means no error if the target has no ApplyDamage.
				this.Player.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			}
			else{
				other.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			}
			
			
		}
    }
}
