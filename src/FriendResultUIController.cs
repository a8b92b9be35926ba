/*
 * Shows one friend's name and avatar on the map. When the name is shown, this panel reports itself
 * to the owning MapUIController, if one was set.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendResultUIController : MonoBehaviour
{
    const int MAX_NAME_SIZE = 8;

    public Image Avatar;
    public Text Name;

    private MapUIController _MainController;

   
    public void SetMainController(MapUIController mapController)
    {
        _MainController = mapController;
    }

    public void SetFriendInfo(ST_FriendProgress progress)
    {
        // Names longer than 8 characters are cut, e.g. "Alexandria" becomes "Alexandr...".
        Name.text = progress.Player.Name.Length <= MAX_NAME_SIZE ? progress.Player.Name : progress.Player.Name.Substring(0,MAX_NAME_SIZE)+"...";
        if (progress.Player.SmallPhoto != null)
        {
            // Builds a sprite covering the whole photo with a centered pivot; with no photo, the
            // current sprite stays.
            Avatar.sprite = Sprite.Create(
                progress.Player.SmallPhoto,
                new Rect(0, 0, progress.Player.SmallPhoto.width, progress.Player.SmallPhoto.height),
                new Vector2(0.5f, 0.5f)
                );
        }
    }

    public void ShowName()
    {
        // The name is shown before the controller is told, and a missing controller skips only the
        // report.
        Name.enabled = true;
        if (_MainController != null)
        {
            _MainController.SetActiveFriendPanel(this);
        }
    }

    public void HideName()
    {
        Name.enabled = false;
    }
}
