/// <summary>
/// Shows and relabels the garage's bottom button panel from PlayerData's garage state. Awake
/// subscribes UpdateBottomPanel to GarageStateChanged and OnDestroy unsubscribes it. Each state
/// change then hides the panel, shows it with both buttons, or only relabels them.
/// </summary>
public class BottomPanelController : UnityEngine.MonoBehaviour
{
  public UnityEngine.UI.Text LeftButtonText;
  public UnityEngine.UI.Text RightButtonText;
  public UnityEngine.GameObject LeftButton;
  public UnityEngine.GameObject RightButton;

  private void Awake()
  {
    Singletone<PlayerData>.instance.GarageStateChanged += UpdateBottomPanel;
  }

  private void OnDestroy()
  {
    // Unsubscribes only while a PlayerData instance still exists.
    if (Singletone<PlayerData>.HasInstance)
    {
      Singletone<PlayerData>.instance.GarageStateChanged -= UpdateBottomPanel;
    }
  }

  public void ShowPanel()
  {
    gameObject.SetActive(true);
  }

  private void HidePanel()
  {
    gameObject.SetActive(false);
  }

  public void ShowBackButton()
  {
    gameObject.SetActive(true);
    // Shows the panel with the right button hidden; the left button keeps whatever active state it
    // had.
    RightButton.SetActive(false);
  }

  public void HideBackButton()
  {
    gameObject.SetActive(false);
  }

  public void UpdateBottomPanel()
  {
    switch (Singletone<PlayerData>.instance.GarageState)
    {
      case GarageStates.WelcomeScreen:
        HidePanel();
        break;
      case GarageStates.SofaScreen:
        ShowPanel();
        SofaPanelButtons();
        break;
      // On the choose-bike screen, panel visibility and button activity stay as they were; only
      // the labels change.
      case GarageStates.ChooseBikeScreen:
        ChooseBikePanelButtons();
        break;
    }
  }

  private void ChooseBikePanelButtons()
  {
    RightButtonText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("map");
    LeftButtonText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("back");
  }

  private void SofaPanelButtons()
  {
    RightButtonText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("garage");
    RightButton.SetActive(true);
    LeftButton.SetActive(true);
    LeftButtonText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("back");
  }

  private void BikePanelButtons()
  {
  }
}
