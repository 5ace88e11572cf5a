/*
 * Unity component whose Start caches its own GameObject and sets the public hint_active flag to
 * true.
 */
using UnityEngine;

public class properties : MonoBehaviour {
    private GameObject me;
    public bool hint_active;
    // Use this for initialization
    void Start()
    {
        me = this.gameObject;
        hint_active = true;
    }
}
