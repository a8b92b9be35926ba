/// <summary>
/// Fills the bike info panel from a BikeTemplate: the name label and four stat bars for top speed,
/// grip, acceleration and stability.
/// </summary>
public class ChooseBikeConfigsUI : UnityEngine.MonoBehaviour
{
  public BikeStatsBar TopSpeed;
  public BikeStatsBar Grip;
  public BikeStatsBar Acceleration;
  public BikeStatsBar Stability;
  public UnityEngine.UI.Text Name;

  public void UpdateState(BikeTemplate BikeTpl)
  {
    Name.text = BikeTpl.Name;
    TopSpeed.SetStat(BikeTpl.TopSpeed);
    Grip.SetStat(BikeTpl.Grip);
    Acceleration.SetStat(BikeTpl.Acceleration);
    Stability.SetStat(BikeTpl.Stability);
  }
}
