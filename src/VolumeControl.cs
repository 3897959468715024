/*
 * On every physics step, copies three slider values straight onto exposed AudioMixer parameters,
 * which must carry these exact names.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class VolumeControl : MonoBehaviour {

    public Slider desert;
    public Slider music;
    public Slider story;
    public AudioMixer master;

	void FixedUpdate ()
    {
        master.SetFloat("Desert", desert.value);
        master.SetFloat("Music", music.value);
        master.SetFloat("Story", story.value);
    }
}
