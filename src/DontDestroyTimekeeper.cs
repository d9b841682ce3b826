using UnityEngine;

public class DontDestroyTimekeeper : MonoBehaviour {
	void Awake()
	{
		// Keeps this object alive across scene loads; each reload of its scene adds another copy.
		DontDestroyOnLoad(gameObject);
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
