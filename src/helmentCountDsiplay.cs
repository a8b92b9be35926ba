/*
 * Shows the inventory's helmet count on this object's Text only when UpdateCount is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelmentCountDsiplay : MonoBehaviour
{
	public int HelmentsCount { get { return Singletone<InventoryController>.instance.GetItemQuantity(ST_Item.Helmet); } }
	/// <summary>
	/// Calls GetComponent on each access rather than caching the Text.
	/// </summary>
	public Text txt { get { return GetComponent<Text>();}}
	
	public void UpdateCount()
	{
		txt.text = HelmentsCount.ToString();	
		
	}
}
