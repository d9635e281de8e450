using UnityEngine;

public class WatchVideoGetCoins : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Hands off entirely to AdInitializer; this component holds no reward logic.
    /// </summary>
    public void WatchVideoAndGetCoins()
    {
        AdInitializer.ShowUnityAdIncentivizedGetCoins();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
