/*
 * Eases the mixer parameters InsideWind and OutsideWind toward fixed targets each physics step.
 * The targets depend on the inside flag, which the trigger callbacks set for any collider.
 * FixedUpdate reads the current levels into inWind and outWind before writing lerped values back.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioController : MonoBehaviour {

	public AudioMixer master;

	public float fadeIn;
	public float fadeOut;

	public float inWind;
	public float outWind;

	private bool inside;
	private bool windset;

	void OnTriggerEnter(Collider player){
		inside = true;
	}

	void OnTriggerExit(Collider player){
		inside = false;
	}

	void FixedUpdate() {

		master.GetFloat("InsideWind", out inWind);
		master.GetFloat("OutsideWind", out outWind);


	
		// Lerp clamps t to 1; for example 0.02 × 5 gives 0.1, so each step covers a tenth of the
		// remaining gap.
		float i = Time.deltaTime * fadeIn;
		float o = Time.deltaTime * fadeOut;

		if(inside){
			master.SetFloat("InsideWind", Mathf.Lerp(inWind, -2.0f, i));
			master.SetFloat("OutsideWind", Mathf.Lerp(outWind, -25.0f, o));
		}
		else{
			master.SetFloat("InsideWind", Mathf.Lerp(inWind, -25.0f, o));
			master.SetFloat("OutsideWind", Mathf.Lerp(outWind, 0.1f, i));
		}

	}

}
