using UnityEngine;

public class TheSun : MonoBehaviour {
	public GameObject player;
	public float timeBetweenAttacks = 1f;
	public int SightDamage = 10;
	public int HalfDamage = 5;
	public int BlindDamage = 1;
	public bool bothInSight;
	public bool oneInSight;
	public bool noneInSight;

	NewPlayerHealth playerHealth;
	float timer;
	RaycastHit headDamage;
	RaycastHit bodyDamage;
	Vector3 follow;

	//find the player's health
	void Awake(){
		playerHealth = player.GetComponent<NewPlayerHealth> ();
	}


	void FixedUpdate(){
		//to only get certain colliders
		int layerMaskCollider = 1 << 17;
		// Inverted mask: the linecasts hit every layer except 17.
		layerMaskCollider = ~layerMaskCollider;
		oneInSight = false;
		bothInSight = false;
		noneInSight = false;

		//follow the player at a slight offset
		Vector3 followPlayer = player.transform.position + new Vector3 (150f, 186f, 97f);
		// The offset is fixed in world space, so the sun's direction to the player never changes.
		transform.position = followPlayer;

		//used for head and body
		Physics.Linecast (transform.position, player.transform.position + new Vector3(0f, 0.5f), out headDamage, layerMaskCollider);
		Physics.Linecast (transform.position, player.transform.position + new Vector3(0f, -0.5f), out bodyDamage, layerMaskCollider);
		Debug.DrawLine (transform.position, player.transform.position + new Vector3(0f, -0.5f), Color.red, 0.01f, false);			
		Debug.DrawLine (transform.position, player.transform.position + new Vector3(0f, 0.5f), Color.red, 0.01f, false);			

		//if the sun can see one spot
		//if the collider it connects to is the player 
		//and another spot is obstructed
		if (headDamage.collider == null || bodyDamage.collider == null) {
			//You are invulnerable
			Debug.Log ("no connection");
		} else if (headDamage.collider.gameObject == player && bodyDamage.collider.gameObject != player){
			oneInSight = true;
			bothInSight = false;
			noneInSight = false;
			//This the head
		} else if (bodyDamage.collider.gameObject == player && headDamage.collider.gameObject != player) {
			oneInSight = true;
			bothInSight = false;
			noneInSight = false;
			//This is the body and feet
		} else if (headDamage.collider.gameObject == player && bodyDamage.collider.gameObject == player) {
			oneInSight = false;
			bothInSight = true;
			noneInSight = false;
			//This is for what you see
		} else {
			// Both lines hit something other than the player, so the shadow damage applies.
			oneInSight = false;
			bothInSight = false;
			noneInSight = true;
			//This is for all blocked
		}
			

		// The timer runs in every state and only the attack that lands resets it, so at most one
		// hit lands per timeBetweenAttacks.
		timer += Time.deltaTime;

		if (bothInSight) {
			SightAttack ();
		} else if (oneInSight) {
			HalfAttack ();
		} else if (noneInSight){
			BlindAttack ();
		}

		}


	/// <summary>
	/// With the defaults, a one-second interval gives 10 damage per second in full sight, 5 in half
	/// sight and 1 in shadow. No damage lands once health is zero or below.
	/// </summary>
	void SightAttack(){
		if (playerHealth.currentHealth > 0 && timer >= timeBetweenAttacks) {
			timer = 0f;
			Debug.Log ("Sunburn");
			playerHealth.TakeDamage (SightDamage);
		}
	}

	void HalfAttack(){
		if (playerHealth.currentHealth > 0 && timer >= timeBetweenAttacks) {
			timer = 0f;
			Debug.Log ("Half Sunburn");
			playerHealth.TakeDamage (HalfDamage);
		}
	}

	void BlindAttack(){
		if (playerHealth.currentHealth > 0 && timer >= timeBetweenAttacks) {
			timer = 0f;
			Debug.Log ("Shadowburn");
			playerHealth.TakeDamage (BlindDamage);
		}
	}
}
