/*
 * Top bar showing energy as a count, a slider and a refill timer. Awake subscribes to the energy
 * timer and garage-state events and only OnDestroy removes them, so hiding the panel with
 * SetActive keeps it listening, and OnEnable redraws it when it reappears.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TopPanelController : MonoBehaviour 
{
	public Text EnergyTimerText;
	public Text EnergyAmountText;
	public Button StoreButton;
	public Slider EnergySlider;

	private Animator _animator;
	
	public System.Action OnEnergyUseAnimCompleted=()=>{ };

	private void Awake()
    {
		EnergyGenerationTimer.instance.OnEnergyAdded+=UpdateUI;
		EnergyGenerationTimer.instance.OnTimerTick+=UpdateTime;
		PlayerData.instance.GarageStateChanged+=UpdateTopPanel;

		_animator=GetComponent<Animator>();
	}

	private void OnEnable()
    {
		UpdateUI();
	}

	private void OnDestroy()
    {
        if (EnergyGenerationTimer.HasInstance)
        {
            EnergyGenerationTimer.instance.OnEnergyAdded -= UpdateUI;
            EnergyGenerationTimer.instance.OnTimerTick -= UpdateTime;
        }

        if (PlayerData.HasInstance)
        {
            PlayerData.instance.GarageStateChanged -= UpdateTopPanel;
        }
    }

	public void EnergyUseAnimComplete()
    {
		OnEnergyUseAnimCompleted();
	}

	public void PlayEnergyUseAnim()
    {
		_animator.SetTrigger("UseEnergy");
	}

	public void SetStoreButton(bool visible)
    {
		StoreButton.gameObject.SetActive(visible);
	}

	/// <summary>
	/// The welcome screen hides the bar; the sofa and bike-choice screens show it; any other state
	/// leaves it as it is.
	/// </summary>
	public void UpdateTopPanel()
    {
        switch (PlayerData.instance.GarageState)
        {
            case GarageStates.WelcomeScreen:
                HidePanel();
                break;
            case GarageStates.SofaScreen:
                ShowPanel();
                break;
            case GarageStates.ChooseBikeScreen:
                ShowPanel();
                break;
        }
    }

    void ShowPanel()
    {
        gameObject.SetActive(true);
    }

    void HidePanel()
    {
        gameObject.SetActive(false);
    }

	private void UpdateUI()
    {
        // The timer text is reset to full on every refresh; UpdateTime overwrites it on the next
        // tick while energy is below the maximum.
        EnergyTimerText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("full");
        EnergyAmountText.text = PlayerData.instance.Energy.ToString()+"/"+
                                        PlayerData.instance.MaxEnergy.ToString();
        // Casting Energy to float avoids integer division: 3 of 5 gives 0.6, not 0.
        EnergySlider.value = (float)PlayerData.instance.Energy / 
                                        PlayerData.instance.MaxEnergy;
    }

    private void UpdateTime(int time)
    {
        if (PlayerData.instance.Energy == PlayerData.instance.MaxEnergy)
        {
            EnergyTimerText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("full");
            return;
        }
        // time is in seconds, split into minutes and seconds with two digits each: 125 becomes
        // 02:05.
        EnergyTimerText.text = string.Format("{0:d2}:{1:d2}", time / 60, time % 60);
    }
}
