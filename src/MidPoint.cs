/*
 * Places this object a fixed distance from the player, along the line toward its map point, and
 * swaps which of two sprites is shown. Start reads MapPoint's sprite renderer, so MapPoint must
 * already be set; MapPoint's Start assigns it right after instantiating this object.
 */
using UnityEngine;

public class MidPoint : MonoBehaviour
{
        public GameObject Player, MapPoint;
        public SpriteRenderer Image, MapPointImage;
        public float Distance = 250f;

        // Use this for initialization
        void Start()
        {
                Image = gameObject.GetComponent<SpriteRenderer>();
                MapPointImage = MapPoint.GetComponent<SpriteRenderer>();
        }

        public Vector3 LerpByDistance(Vector3 A, Vector3 B, float x)
        {
                // Normalizing B - A makes x an absolute distance from A: with A at the origin, B
                // at (0,0,1000) and x 250, the result is (0,0,250). The result is not clamped, so
                // it can pass B.
                Vector3 P = x * Vector3.Normalize(B - A) + A;
                return P;
        }

        // Update is called once per frame
        void Update()
        {
                //If there is a player and mappoint in the scene
                if (MapPoint && Player)
                {
                        //Moved to the mappoint
                        transform.position = LerpByDistance(Player.transform.position, MapPoint.transform.position, Distance);
                        float DistanceBetweenMidpoint = Vector3.Distance(Player.transform.position, MapPoint.transform.position);
                        // When closer than Distance, the midpoint would overshoot the map point,
                        // so its own sprite hides and the map point's sprite shows instead.
                        if (DistanceBetweenMidpoint < Distance)
                        {
                                Image.enabled = false;
                                MapPointImage.enabled = true;
                        }
                        else
                        {
                                Image.enabled = true;
                                MapPointImage.enabled = false;
                        }
                }

        }
}
