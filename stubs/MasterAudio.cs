// Stand-in for Master Audio: there is no sound device, so a sound is written to the log unless the mixer volume is 0.
using UnityEngine;

public class MasterAudio
{
    public static void PlaySound(string sound)
    {
        if (PersistentAudioSettings.MixerVolume != 0)
        {
            Debug.Log("Sound: " + sound);
        }
    }
}

public class PersistentAudioSettings
{
    public static float? MixerVolume
    {
        get { return Get("MixerVolume"); }
        set { PlayerPrefs.SetFloat("MixerVolume", value.Value); }
    }

    public static float? MusicVolume
    {
        get { return Get("MusicVolume"); }
        set { PlayerPrefs.SetFloat("MusicVolume", value.Value); }
    }

    static float? Get(string key)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : (float?)null;
    }
}
