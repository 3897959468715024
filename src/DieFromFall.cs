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
	/// Any collider entering this trigger, whatever its tag, sets health to zero.
	/// </summary>
	void OnTriggerEnter (Collider Player)
	{
		playerHead.SetTrigger("Forwards");
		playerHealth.currentHealth = 0;
	}
}
