/*
 * Lets UI buttons step a haptic effect number between 0 and 123, shows that number in txt, and
 * plays or stops the matching built-in effect through TouchSense.
 */
using UnityEngine;
using UnityEngine.UI;

public class VibroController : MonoBehaviour {

    public Text txt;
    
    private int main_value = 0;
    /// <summary>
    /// Every assignment clamps the value, so Dec at 0 stays at 0, and then refreshes txt, which
    /// must be assigned.
    /// </summary>
    private int Value {        
        get {
            return main_value;
        }
        
        set {
            main_value = Mathf.Clamp(value, 0, 123);
            MainValueChanged();
        }
    }

    public void Inc()
    {
        Value++;
    }

    public void Dec()
    {
        Value--;
    }

    public void StartVibro()
    {        
        TouchSense.instance.playBuiltinEffect(Value);
    }

    public void StopVibro()
    {
        TouchSense.instance.stopPlayingBuiltinEffect();
    }


    void MainValueChanged()
    {        
        txt.text = Value.ToString();
    }
    
}
