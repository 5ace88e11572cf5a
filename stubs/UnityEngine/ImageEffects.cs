// Stand-in for Unity's standard image effects: a blur that has no effect but being enabled.
namespace UnityStandardAssets.ImageEffects {

    public class Blur : UnityEngine.MonoBehaviour {
    }
}
