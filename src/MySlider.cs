/// <summary>
/// Horizontal drag slider with a value from 0 to 1. While dragging, the handle follows the
/// pointer's x between the Min and Max markers. The value is its relative position there, which
/// also scales the fill and raises OnValueChanged.
/// </summary>
public class MySlider : UnityEngine.MonoBehaviour
{
  private bool isMoveing;
  public UnityEngine.Camera Cam;
  public UnityEngine.RectTransform Handler;
  public UnityEngine.RectTransform Min;
  public UnityEngine.RectTransform Max;
  public UnityEngine.RectTransform BGFill;
  private UnityEngine.Vector3 HandlerPoint;
  private UnityEngine.Vector3 MinPoint;
  private UnityEngine.Vector3 MaxPoint;
  private float sliderValue;
  public event System.Action<float> OnValueChanged = (float value) => { };

  public float SliderValue
  {
    get { return sliderValue; }
    set
    {
      // Only a changed value acts. The fill moves and listeners run before sliderValue is stored,
      // so a listener reading SliderValue still sees the old value.
      if (sliderValue != value)
      {
        MoveBGByValue(value);
        OnValueChanged(value);
        sliderValue = value;
      }
    }
  }

  private void Awake()
  {
    if (Cam == null)
    {
      Cam = UnityEngine.Camera.main;
    }
  }

  private void Start()
  {
    HandlerPoint = Cam.WorldToScreenPoint(Handler.transform.position);
    MinPoint = Min.transform.position;
    MaxPoint = Max.transform.position;
    // Places the handle for whatever value was assigned before Start, such as a saved volume.
    MoveHandlerByValue();
  }

  private void FixedUpdate()
  {
    if (isMoveing)
    {
      MinPoint = Min.transform.position;
      MaxPoint = Max.transform.position;
      // Keeps the handle's screen height and depth so only the pointer's x moves it.
      UnityEngine.Vector3 screenPoint = new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, HandlerPoint.y, HandlerPoint.z);
      UnityEngine.Vector3 worldPoint = Cam.ScreenToWorldPoint(screenPoint);
      worldPoint.x = UnityEngine.Mathf.Clamp(worldPoint.x, MinPoint.x, MaxPoint.x);
      Handler.transform.position = worldPoint;
      // Example: Min x -2, Max x 2 and handle x 1 give 0.75.
      SliderValue = GetDistanceInValue(MinPoint, Handler.transform.position, MaxPoint);
    }
  }

  public void StartMove()
  {
    // Re-reads the handle's screen point so the drag uses its current height and depth.
    HandlerPoint = Cam.WorldToScreenPoint(Handler.transform.position);
    isMoveing = true;
  }

  public void StopMove()
  {
    isMoveing = false;
  }

  public void MoveBGByValue(float val)
  {
    BGFill.transform.localScale = new UnityEngine.Vector3(val, BGFill.transform.localScale.y, BGFill.transform.localScale.z);
  }

  public void MoveHandlerByValue()
  {
    float x = GetDistanceFromValue(MinPoint, SliderValue, MaxPoint);
    Handler.transform.position = new UnityEngine.Vector3(x, Handler.transform.position.y, Handler.transform.position.z);
  }

  private float GetDistanceFromValue(UnityEngine.Vector3 start, float val, UnityEngine.Vector3 end)
  {
    return UnityEngine.Mathf.Lerp(start.x, end.x, val);
  }

  private float GetDistanceInValue(UnityEngine.Vector3 start, UnityEngine.Vector3 current, UnityEngine.Vector3 end)
  {
    return UnityEngine.Mathf.InverseLerp(start.x, end.x, current.x);
  }
}
