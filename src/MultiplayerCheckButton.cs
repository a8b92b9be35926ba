/*
 * Tab button for one multiplayer section: its label shows the localized name of Section, turns
 * black when checked and white when unchecked, and checking raises the static WasCheckedEvent so
 * listeners can switch panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerCheckButton : CheckButton
{
    public Text Label;
    public MultiplayerSections Section;

    public static event System.Action<MultiplayerCheckButton> WasCheckedEvent = (MultiplayerCheckButton a) => { };

    void Start()
    {
        Label.text = GetLabelString();
    }

    override protected void DoOnCheck()
    {
        WasCheckedEvent(this);
    }

    public override void Check()
    {
        base.Check();
        Label.color = Color.black;
    }

    public override void Uncheck()
    {
        base.Uncheck();
        Label.color = Color.white;
    }

    public string GetLabelString()
    {
        return LocalizationController.instance.GetLocalizedString(Section.ToString());
    }
}
