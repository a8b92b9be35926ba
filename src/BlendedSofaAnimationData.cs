/// <summary>
/// Serializable holder for one AnimationClip, so Unity can store and edit it.
/// </summary>
[System.Serializable]
public class BlendedSofaAnimationData
{
  public UnityEngine.AnimationClip Clip;
}
