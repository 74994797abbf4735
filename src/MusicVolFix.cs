/*
 * Keeps the AudioSource volume at the global music volume times ratio, updating on enable and on
 * each EgoTool.On_VolumeChanged until disabled.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicVolFix : BaseObject {
    AudioSource music;
    [Range(0, 1)]
    public float ratio = 1.0f;

    protected override void OnEnable () {
		base.OnEnable ();
		EgoTool.On_VolumeChanged +=  UpdateVolume;
        UpdateVolume();
    }

	protected override void OnDisable ()
	{
		base.OnDisable ();
		EgoTool.On_VolumeChanged -=  UpdateVolume;
	}

    void UpdateVolume() {
        if (music == null)
        {
            music = GetComponent<AudioSource>();
        }
        if(music)music.volume = EgoTool.musicVolume * ratio;
    }
}
