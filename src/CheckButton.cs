/// <summary>
/// Base for two-sprite toggle buttons. Awake starts them unchecked, a click calls the subclass's
/// DoOnCheck, and Check or Uncheck swap the sprites only when the state really changes.
/// </summary>
public abstract class CheckButton : UnityEngine.MonoBehaviour
{
  public UnityEngine.GameObject CheckedSprite;
  public UnityEngine.GameObject UncheckedSprite;
  private bool isChecked;

  private void Awake()
  {
    isChecked = false;
    CheckedSprite.SetActive(false);
    UncheckedSprite.SetActive(true);
  }

  protected abstract void DoOnCheck();

  public bool IsChecked
  {
    get { return isChecked; }
  }

  public void OnClickButton()
  {
    // The click changes no state here; any toggling is left to DoOnCheck.
    DoOnCheck();
  }

  public virtual void Check()
  {
    if (isChecked)
    {
      return;
    }
    isChecked = true;
    CheckedSprite.SetActive(true);
    UncheckedSprite.SetActive(false);
  }

  public virtual void Uncheck()
  {
    if (!isChecked)
    {
      return;
    }
    isChecked = false;
    CheckedSprite.SetActive(false);
    UncheckedSprite.SetActive(true);
  }
}
