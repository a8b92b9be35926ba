/// <summary>
/// Picks an item from a vertical list of RectTransforms. Start collects the parts and OnDown
/// records the pointer. OnUp treats a short press as a click on the part nearest the pointer, and a
/// drag release as a choice of the part nearest Center, raising the matching event. MoveTo and
/// MovePart slide the whole container so a part lines up with Center.
/// </summary>
public class VerticalScrollController : UnityEngine.MonoBehaviour
{
  private System.Collections.Generic.List<UnityEngine.RectTransform> parts = new System.Collections.Generic.List<UnityEngine.RectTransform>();
  public UnityEngine.RectTransform Center;
  private UnityEngine.RectTransform current;
  private UnityEngine.RectTransform target;
  private UnityEngine.Vector3 DownPoint;
  private UnityEngine.Vector3 UpPoint;
  public System.Action OnDownEvent = () => { };
  public System.Action<UnityEngine.GameObject> OnUpEvent = (UnityEngine.GameObject go) => { };
  public System.Action<UnityEngine.GameObject> OnClickEvent = (UnityEngine.GameObject go) => { };
  public UnityEngine.Camera CanvasCamera;

  public System.Collections.Generic.List<UnityEngine.RectTransform> Parts
  {
    get { return parts; }
  }

  private void Start()
  {
    // GetComponentsInChildren searches all descendants, so nested RectTransforms become parts too;
    // only this object is skipped.
    UnityEngine.RectTransform[] children = GetComponentsInChildren<UnityEngine.RectTransform>();
    foreach (UnityEngine.RectTransform child in children)
    {
      if (child.gameObject != gameObject)
      {
        parts.Add(child);
      }
    }
  }

  public void OnDown()
  {
    OnDownEvent();
    DownPoint = UnityEngine.Input.mousePosition;
  }

  public void OnUp()
  {
    UpPoint = UnityEngine.Input.mousePosition;
    // Less than 5 pixels of travel counts as a click; the z component is dropped in the
    // comparison.
    if (UnityEngine.Vector2.Distance(DownPoint, UpPoint) < 5f)
    {
      target = GetNearest(UpPoint);
      OnClickEvent(target.gameObject);
    }
    else
    {
      target = GetNearest(Center);
      OnUpEvent(target.gameObject);
    }
  }

  private UnityEngine.RectTransform GetNearest(UnityEngine.Vector3 pivot)
  {
    // The main camera converts the point unless CanvasCamera is set, which then overrides it.
    UnityEngine.Vector3 worldPoint = UnityEngine.Camera.main.ScreenToWorldPoint(pivot);
    if (CanvasCamera != null)
    {
      worldPoint = CanvasCamera.ScreenToWorldPoint(pivot);
    }
    // Only parts closer in y than this object's rect height can win; if none is, parts[0] is
    // returned, so the list must not be empty.
    float bestDistance = GetComponent<UnityEngine.RectTransform>().rect.height;
    UnityEngine.RectTransform nearest = parts[0];
    foreach (UnityEngine.RectTransform part in parts)
    {
      float distance = worldPoint.y - part.transform.position.y;
      if (UnityEngine.Mathf.Abs(distance) < UnityEngine.Mathf.Abs(bestDistance))
      {
        bestDistance = distance;
        nearest = part;
      }
    }
    return nearest;
  }

  private UnityEngine.RectTransform GetNearest(UnityEngine.RectTransform pivot)
  {
    float bestDistance = GetComponent<UnityEngine.RectTransform>().rect.height;
    UnityEngine.RectTransform nearest = parts[0];
    foreach (UnityEngine.RectTransform part in parts)
    {
      float distance = pivot.transform.position.y - part.position.y;
      if (UnityEngine.Mathf.Abs(distance) < UnityEngine.Mathf.Abs(bestDistance))
      {
        bestDistance = distance;
        nearest = part;
      }
    }
    return nearest;
  }

  private void MoveTo(UnityEngine.RectTransform target)
  {
    float offset = Center.position.y - target.position.y;
    UnityEngine.Vector3 targetPos = new UnityEngine.Vector3(transform.position.x, transform.position.y + offset, transform.position.z);
    StartCoroutine(MovePart(targetPos));
  }

  private System.Collections.IEnumerator MovePart(UnityEngine.Vector3 targetPos)
  {
    float time = 0f;
    while (time < 1f)
    {
      transform.position = UnityEngine.Vector3.Lerp(transform.position, targetPos, time);
      // t rises by three times the frame time, so the loop runs for about a third of a second.
      time += UnityEngine.Time.deltaTime * 3f;
      yield return null;
    }
  }
}
