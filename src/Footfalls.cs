using System;
using UnityEngine;
[Serializable]
public class Footfalls {
	//variables need to be public to be set and called
	public string groundType;
	/// <summary>
	/// Footsteps treats index 0 as the last-played clip and never picks it.
	/// </summary>
	public AudioClip[] stepSounds;
} //end Footfalls class
