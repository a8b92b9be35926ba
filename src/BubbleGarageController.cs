/// <summary>
/// Cycles localized speech-bubble texts in the garage. Start puts ShowRandomBubble on a repeating
/// timer. Each call picks a random token from BubbleConfig, sets the localized text, plays the
/// bubble animation forward and schedules HideBubble to play it backward.
/// </summary>
public class BubbleGarageController : UnityEngine.MonoBehaviour
{
  private int CurrentIndex;
  private LangCode _langCode;
  public UnityEngine.GameObject AnimationObject;
  public UnityEngine.UI.Text BubbleText;
  public float BubbleLifeTime = 1f;
  public float IntervalBetweenBubbles = 1f;

  private void Start()
  {
    // The period is lifetime plus interval: with 1 and 1, a bubble appears at 0 s, hides at 1 s,
    // and the next appears at 2 s.
    InvokeRepeating("ShowRandomBubble", 0f, BubbleLifeTime + IntervalBetweenBubbles);
    LocalizationController.LocalizationUpdated += LocalizationUpdated;
  }

  private void LocalizationUpdated()
  {
    // The font lookup receives the language stored on the previous update; the current language is
    // recorded only afterwards.
    BubbleText.font = SA_Singleton<LocalizationController>.instance.GetFont(_langCode, BubbleText.font.name);
    _langCode = SA_Singleton<LocalizationController>.instance.currentLang;
  }

  private int GetRandomBubbleIndex()
  {
    int index;
    // Never repeats the last index, unless there is only one bubble.
    do
    {
      index = UnityEngine.Random.Range(0, SA_Singleton<BubbleConfig>.instance.GarageBubbleQuantity());
    }
    while (index == CurrentIndex && SA_Singleton<BubbleConfig>.instance.GarageBubbleQuantity() > 1);
    CurrentIndex = index;
    return index;
  }

  private string GetTokenByIndex(int i)
  {
    return SA_Singleton<BubbleConfig>.instance.GetGarageBubbleText(i);
  }

  public void ShowRandomBubble()
  {
    Invoke("HideBubble", BubbleLifeTime);
    BubbleText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString(GetTokenByIndex(GetRandomBubbleIndex()));
    Singletone<AnimationManager>.instance.PlayAnimationForwardAnyway(AnimationObject);
  }

  public void HideBubble()
  {
    Singletone<AnimationManager>.instance.PlayAnimationBackwardAnyway(AnimationObject);
  }

  private void OnDestroy()
  {
    LocalizationController.LocalizationUpdated -= LocalizationUpdated;
  }
}
