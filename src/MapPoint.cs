/*
 * Spawns a companion MidPoint object for this map point and keeps it pointed at the Player-tagged
 * object. Start instantiates the prefab and fills in its references. Enabling or disabling this
 * component toggles the spawned object, and Update looks up the Player by tag again every frame.
 */
using UnityEngine;

public class MapPoint : MonoBehaviour
{
        public GameObject MapPointMidPoint;
        public GameObject MapPointMidPointInstance;

        // Use this for initialization
        void Start()
        {
                if (MapPointMidPoint != null)
                {
                        MapPointMidPointInstance = Instantiate(MapPointMidPoint);
                        MidPoint midPoint = MapPointMidPointInstance.GetComponent<MidPoint>();
                        midPoint.MapPoint = this.gameObject;
                        midPoint.Player = GameObject.FindGameObjectWithTag("Player");
                        Debug.Log("Initialized all mappoint");
                }
        }

        void OnDisable()
	{
		if (MapPointMidPointInstance != null)
                {
                        MapPointMidPointInstance.SetActive (false);
                }
		print ("script was removed");
	}

	/// <summary>
	/// OnEnable runs before Start, so on the first enable there is no instance yet and nothing is
	/// toggled.
	/// </summary>
	void OnEnable()
	{
		if (MapPointMidPointInstance != null)
                {
                        MapPointMidPointInstance.SetActive (true);
                }
		print ("script was removed");
	}

        // Update is called once per frame
        void Update()
        {
                if (MapPointMidPointInstance != null)
                {
                        MapPointMidPointInstance.GetComponent<MidPoint>().Player = GameObject.FindGameObjectWithTag("Player");
                }

        }

}
