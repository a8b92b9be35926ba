/*
 * Shows an on or off label for the game shadows setting in PlayerData and toggles it. The label
 * also refreshes when the language changes.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShadowController : MonoBehaviour {
    public Text Text;

	void Start () {
	    LocalizationUpdated();
        LocalizationController.LocalizationUpdated += LocalizationUpdated;
	}


    void LocalizationUpdated() {
        if (Singletone<PlayerData>.Instance.GameShadowsState)
        {
            this.Text.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("on");
        } else {
            this.Text.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("off");
        }
    }

    /// <summary>
    /// ChangeState raises no event, so it writes the new label itself after flipping the value.
    /// </summary>
    public void ChangeState() {
        if (Singletone<PlayerData>.Instance.GameShadowsState) {
            Singletone<PlayerData>.Instance.GameShadowsState = false;
            this.Text.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("off");
        } else {
            Singletone<PlayerData>.Instance.GameShadowsState = true;
            this.Text.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("on");
        }
    }

    void OnDestroy() {
        LocalizationController.LocalizationUpdated -= LocalizationUpdated;
    }
}
