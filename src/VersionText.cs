/*
 * In Start, writes the app version from GoogleAnalyticsSettings into this object's Text once.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionText : MonoBehaviour
{
	#region Variables and Properties
	#endregion
	
	#region Unity Methods
	
	void Start()
	{
		GetComponent<Text>().text = GoogleAnalyticsSettings.Instance.AppVersion;
	}
	#endregion
	#region Public Methods
	#endregion
	#region Private Methods
	#endregion
}
