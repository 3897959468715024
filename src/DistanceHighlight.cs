using UnityEngine;
/// <summary>
/// Swaps this renderer's shader every frame; at exactly highlightDistance the highlight shader is
/// used.
/// </summary>
public class DistanceHighlight : MonoBehaviour {
	public Transform player;
	public Shader defaultShader;
	public Shader highlightShader;
	public float highlightDistance = 0.0f;

	private float dist = 0;

	void Awake(){
		//If no shader for highlight has been set to the script, use the standard shader
		if (highlightShader == null) {
			highlightShader = Shader.Find ("Diffuse");
		}
		//If no shader for default has been set to the script, use the standard shader
		if (defaultShader == null) {
			defaultShader = Shader.Find ("Diffuse");
		}
	}

	void Update () {
		// With no player set, dist stays 0, so the object is highlighted whenever
		// highlightDistance is zero or more.
		dist = 0;
		//If the player is set, calculate the distance from the player to this enemy
		if (player) {
			dist = Vector3.Distance (player.position, transform.position);
		}
		//If the distance between the enemy and the player is greater than the distance needed to highlight...
		if (dist > highlightDistance) {
			//DEFAULT STATE
			//...set the enemy's shader to default
			GetComponent<Renderer>().material.shader = defaultShader;
		} else {
			//HIGHLIGHT STATE
			//...else set the enemy's shader to the highlight shader
			GetComponent<Renderer>().material.shader = highlightShader;
		} //end if/else (highlight)
	} //end Update()
}
