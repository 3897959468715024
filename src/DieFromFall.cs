using UnityEngine;
using UnityEngine.SceneManagement;

public class DieFromFall : MonoBehaviour 
{
	Animator playerHead;
	NewPlayerHealth playerHealth;

	void Awake ()
	{
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        playerHead = player.GetComponentInChildren<Animator>();
        playerHealth = player.GetComponent<NewPlayerHealth>();
	}

	/// <summary>
	/// Only a collider tagged Player entering this trigger sets health to zero.
	/// </summary>
	void OnTriggerEnter (Collider Player)
	{
		if(Player.tag == "Player")
		{
			playerHead.SetTrigger("Forwards");
			playerHealth.currentHealth = 0;
		}
	}
}
