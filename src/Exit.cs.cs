using UnityEngine;

using UnityEditor;

public class Exit : MonoBehaviour
{
    public void ClickExit()
    {
        EditorApplication.isPlaying = false;
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
