/// <summary>
/// Each physics step, places this object at Target's local position plus the three distance
/// offsets, and does nothing while Target is unset.
/// </summary>
public class BubbleStability : UnityEngine.MonoBehaviour
{
  public UnityEngine.Transform Target;
  public float DistanceX;
  public float DistanceY;
  public float DistanceZ;

  private void FixedUpdate()
  {
    if (Target == null)
    {
      return;
    }
    UnityEngine.Vector3 position = new UnityEngine.Vector3(Target.localPosition.x + DistanceX, Target.localPosition.y + DistanceY, Target.localPosition.z + DistanceZ);
    transform.localPosition = position;
  }
}
