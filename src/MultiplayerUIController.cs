/*
 * Keeps one multiplayer section active: each MultiplayerCheckButton raises the static
 * WasCheckedEvent when checked, and UpdateButtons, subscribed while enabled, shows the matching
 * panel and checks only that button. Start selects Buttons[0], so the list needs at least one
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiplayerUIController : MonoBehaviour
{
    private MultiplayerCheckButton CurrentButton;
    public MultiplayerCheckButton GetCurrentButton
    {
        get { return CurrentButton; }
    }

    public GameObject NewGame;
    public GameObject Matches;
    public GameObject Ranking;
    public GameObject ChooseBike;

    public List<MultiplayerCheckButton> Buttons = new List<MultiplayerCheckButton>();

    void Start()
    {
        UpdateButtons(Buttons[0]);
    }

    void OnEnable()
    {
        MultiplayerCheckButton.WasCheckedEvent += UpdateButtons;
    }

    void OnDisable()
    {
        MultiplayerCheckButton.WasCheckedEvent -= UpdateButtons;
    }

    //UI Callbacks
    public void SetSection(MultiplayerCheckButton section)
    {
        UpdateButtons(section);
    }

    void UpdateButtons(MultiplayerCheckButton btn)
    {
        // Selecting the current button again does nothing, which also stops re-entry if Check
        // below raises WasCheckedEvent for the same button.
        if (CurrentButton == btn)
            return;

        CurrentButton = btn;
        Debug.Log("UpdateButtons(MultiplayerCheckButton btn) " + btn.gameObject.name);
        //Выключаем все панели
        NewGame.SetActive(false);
        Matches.SetActive(false);
        Ranking.SetActive(false);
        ChooseBike.SetActive(false);

        // Every panel is off at this point; a Section not listed here falls back to NewGame.
        switch (CurrentButton.Section)
        {

            case MultiplayerSections.new_game:
                NewGame.SetActive(true);
                break;
            case MultiplayerSections.matches:
                Matches.SetActive(true);
                break;
            case MultiplayerSections.ranking:
                Ranking.SetActive(true);
                break;
            case MultiplayerSections.choose_bike:
                ChooseBike.SetActive(true);
                break;
            default:
                NewGame.SetActive(true);
                break;
        }

        // Checking and unchecking every button leaves exactly one label black; the rest turn
        // white.
        foreach (MultiplayerCheckButton button in Buttons)
        {
            if (button == CurrentButton)
            {
                button.Check();
            }
            else
            {
                button.Uncheck();
            }
        }
    }
}
