/// <summary>
/// Fades a UI Image's alpha. Awake shows From, and FadeIn or FadeOut start a coroutine that adds a
/// fixed alpha step each frame while keeping the start color's RGB.
/// </summary>
public class AlphaFader : UnityEngine.MonoBehaviour
{
  private UnityEngine.UI.Image img;
  private UnityEngine.Color Current;
  private float TimeAdd = 0.01f;
  public float FadeTime;
  public UnityEngine.Color From;
  public UnityEngine.Color To;

  private void Awake()
  {
    img = GetComponent<UnityEngine.UI.Image>();
    img.color = From;
  }

  public void FadeIn()
  {
    Current = From;
    // The timer advances a fixed 0.01 per frame, so FadeTime 1 with To.a 1 gives 100 frames of
    // 0.01 each.
    float step = To.a / (FadeTime / TimeAdd);
    StartCoroutine(Fadeing(step));
  }

  public void FadeOut()
  {
    Current = To;
    float step = To.a / (FadeTime / TimeAdd);
    StartCoroutine(Fadeing(-step));
  }

  private System.Collections.IEnumerator Fadeing(float a)
  {
    float Timer = 0f;
    while (Timer < FadeTime)
    {
      Current.a += a;
      img.color = Current;
      Timer += TimeAdd;
      yield return null;
    }
  }
}
