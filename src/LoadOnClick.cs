using UnityEngine;
using System.Collections;

public class LoadOnClick : MonoBehaviour {
    IEnumerator LoadScene(int level, float delay)
    {
        yield return new WaitForSeconds(delay);
        Application.LoadLevel(level);
    }
    
    public void LoadWithDelay()
    {
        // Build-index 1 loads after 0.5 s of scaled time, so a zero timeScale never loads.
        StartCoroutine(LoadScene(1, 0.5f));

    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
