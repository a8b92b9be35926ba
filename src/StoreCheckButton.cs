using UnityEngine;

/// <summary>
/// A store tab; clicking it reports itself so the store switches to its section.
/// </summary>
public class StoreCheckButton : CheckButton
{
    public StoreSections Section;

    public static event System.Action<StoreCheckButton> WasCheckedEvent = (StoreCheckButton a) => { };

    override protected void DoOnCheck()
    {
        WasCheckedEvent(this);
    }
}
