/*
 * Binds the settings panel's two volume sliders and two on/off toggles to PlayerPrefs. Start loads
 * the stored values, defaulting to full volume and enabled. Each change handler writes its
 * control's value back and asks AudioController to reapply the settings.
 */
using UnityEngine;
using UnityEngine.UI;


public class Setting : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Child names must match exactly, since Find returns null for a missing child.
        transform.Find("SoundEffect").GetComponent<Slider>().value = PlayerPrefs.GetFloat("SOUND_VOL", 1.0f);
        transform.Find("Music").GetComponent<Slider>().value = PlayerPrefs.GetFloat("MUSIC_VOL", 1.0f);
        transform.Find("cbSound").GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("SOUND", 1) == 1;
        transform.Find("cbMusic").GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("MUSIC", 1) == 1;
    }

    public void OnSoundEffectChange()
    {
        PlayerPrefs.SetFloat("SOUND_VOL", transform.Find("SoundEffect").GetComponent<Slider>().value);
        AudioController.Instance.UpdateSetting();
    }

    public void OnMusicChange()
    {
        PlayerPrefs.SetFloat("MUSIC_VOL", transform.Find("Music").GetComponent<Slider>().value);
        AudioController.Instance.UpdateSetting();
    }

    public void OnMusicToggle()
    {
        // Booleans are saved as 1 or 0, matching the == 1 check in Start.
        PlayerPrefs.SetInt("MUSIC", transform.Find("cbMusic").GetComponent<Toggle>().isOn ? 1 : 0);
        AudioController.Instance.UpdateSetting();
    }

    public void OnSoundToggle()
    {
        PlayerPrefs.SetInt("SOUND", transform.Find("cbSound").GetComponent<Toggle>().isOn ? 1 : 0);
        AudioController.Instance.UpdateSetting();
    }
}
