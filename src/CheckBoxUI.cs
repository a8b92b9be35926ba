/// <summary>
/// Toggles a check mark taken from the first child in Awake and tracks its state; isChecked starts
/// false whatever the child's active state.
/// </summary>
public class CheckBoxUI : UnityEngine.MonoBehaviour
{
  private UnityEngine.GameObject Cheker;
  private bool isChecked;

  private void Awake()
  {
    Cheker = transform.GetChild(0).gameObject;
  }

  public void Check()
  {
    Cheker.SetActive(true);
    isChecked = true;
  }

  public void Uncheck()
  {
    Cheker.SetActive(false);
    isChecked = false;
  }

  public bool IsChecked
  {
    get { return isChecked; }
  }
}
