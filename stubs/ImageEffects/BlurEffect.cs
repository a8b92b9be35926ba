// Stand-in for Unity Standard Assets' BlurEffect image effect: nothing is rendered here, the
// component only holds enabled.
using UnityEngine;

public class BlurEffect : MonoBehaviour {
}
