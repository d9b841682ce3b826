using UnityEngine;

public class DontDestroyTimekeeper : MonoBehaviour {
	static DontDestroyTimekeeper instance;

	void Awake()
	{
		// Keeps the first of these alive across scene loads; a reload of its scene drops its new copy.
		if (instance != null) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
