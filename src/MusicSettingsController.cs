/// <summary>
/// Binds the sound and music sliders to PlayerData volumes. Awake loads the saved values, starts
/// the looping menu music, and hooks handlers that save each change and apply it.
/// </summary>
public class MusicSettingsController : UnityEngine.MonoBehaviour
{
  private EPooledSound music;
  public MySlider SoundSlider;
  public MySlider MusicSlider;
  public UnityEngine.AudioClip MainMenuMusic;

  private void Awake()
  {
    // Sliders get the saved values before the handlers are attached, so this load does not write
    // back to PlayerData.
    SoundSlider.SliderValue = Singletone<PlayerData>.instance.SoundVolume;
    MusicSlider.SliderValue = Singletone<PlayerData>.instance.MusicVolume;
    SoundSlider.OnValueChanged += SetValueSound;
    MusicSlider.OnValueChanged += SetValueMusic;
    ESoundManager.masterVolume = Singletone<PlayerData>.instance.SoundVolume;
    music = ESoundManager.LoopSound(MainMenuMusic);
    music.audio.volume = Singletone<PlayerData>.instance.MusicVolume;
  }

  private void SetValueSound(float val)
  {
    // Values at or below 0.01 snap to silence; for example, 0.008 becomes 0.
    if (val <= 0.01)
    {
      val = 0f;
    }
    Singletone<PlayerData>.instance.SoundVolume = val;
    ESoundManager.masterVolume = val;
  }

  private void SetValueMusic(float val)
  {
    if (val <= 0.01)
    {
      val = 0f;
    }
    Singletone<PlayerData>.instance.MusicVolume = val;
    music.audio.volume = val;
  }

  private void OnDestroy()
  {
    ESoundManager.StopSound(MainMenuMusic);
  }
}
