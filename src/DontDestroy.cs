using UnityEngine;

/// <summary>
/// Keeps this object across scene loads.
/// </summary>
public class DontDestroy : MonoBehaviour {
    void Awake()
    {
        DontDestroyOnLoad(transform);
    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
