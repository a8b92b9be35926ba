/*
 * Shows an on or off label for the replay setting stored in PlayerData and flips that setting on
 * request. ChangeState toggles the value and raises GarageUIController.EveryPLayStateChanged. This
 * component listens to that event too, so its label refreshes along with any other listener.
 * Localization changes also refresh the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class EveryplaySettingsController : MonoBehaviour {

    public GameObject Title;
    public Text Text;

    void Start() {
        // In the Windows editor the setting is forced off at start.
        if (Application.platform == RuntimePlatform.WindowsEditor) {
            Singletone<PlayerData>.Instance.RePlayState = false;
        }

        LocalizationUpdated();
        // The label is set once before subscribing; both handlers are removed in OnDestroy.
        LocalizationController.LocalizationUpdated += LocalizationUpdated;
        GarageUIController.EveryPLayStateChanged += LocalizationUpdated;
    }

    void LocalizationUpdated() {
        if (Singletone<PlayerData>.Instance.RePlayState) {
            this.Text.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("on");
        } else {
            this.Text.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("off");
        }
    }

    public void ChangeState() {
        Singletone<PlayerData>.Instance.RePlayState = !Singletone<PlayerData>.Instance.RePlayState;
        GarageUIController.EveryPLayStateChanged();
    }

    void OnDestroy() {
        LocalizationController.LocalizationUpdated -= LocalizationUpdated;
        GarageUIController.EveryPLayStateChanged -= LocalizationUpdated;
    }
}
