/*
 * Switches the scene between a green look and a snowy look. It assigns one material to the
 * Renderer of every object in eight groups and toggles a Snow object. A private flag records the
 * current look, and each call to ChangeEnviorment flips it. The flag starts false, so the call
 * made from Start applies the green look.
 */
using UnityEngine;


public class EnviormentSetting : MonoBehaviour
{
    public Material SnowRoad;
    public Material SnowGround;
    public Material SnowTrees;
    public Material SnowRocks;
    public Material SnowHomes;
    public Material SnowWood;
    public Material SnowParkingArea;
    public Material SnowRoadEnd;

    public Material GreenRoad;
    public Material GreenGround;
    public Material GreenTrees;
    public Material GreenRocks;
    public Material GreenHomes;
    public Material GreenWood;
    public Material GreenParkingArea;
    public Material GreenRoadEnd;

    public GameObject[] Road;
    public GameObject[] Ground;
    public GameObject[] Trees;
    public GameObject[] Wood;
    public GameObject[] ParkingArea;
    public GameObject[] RoadEnd;
    public GameObject[] Rocks;
    public GameObject[] Homes;
    public GameObject Snow;
    public GameObject BlackOut;

    /// <summary>
    /// True while the green materials are applied.
    /// </summary>
    private bool isGreenEnviorment;


    void Start()
    {
        Snow.SetActive(false);
        ChangeEnviorment();
    }

    public void ChangeEnviorment()
    {
        // BlackOut is switched on in both branches and is not switched off in this class.
        BlackOut.SetActive(true);
        // Reads the current look and applies the other one. From Start the flag is false, so the
        // scene goes green; a second call gives snow and a third gives green again.
        if (isGreenEnviorment)
        {
            isGreenEnviorment = false;
            SnowEnviorment();
            Snow.SetActive(true);
        }
        else
        {
            isGreenEnviorment = true;
            GreenEnviorment();
            Snow.SetActive(false);
        }
    }

    /// <summary>
    /// Each array entry must have a Renderer, because the result of GetComponent is used without a
    /// check. The eight loops are independent of one another.
    /// </summary>
    private void GreenEnviorment() 
    {
        for (int i = 0; i < Road.Length; i++)
        {
            Road[i].GetComponent<Renderer>().material = GreenRoad;
        }
        for (int i = 0; i < Ground.Length; i++)
        {
            Ground[i].GetComponent<Renderer>().material = GreenGround;
        }
        for (int i = 0; i < Trees.Length; i++)
        {
            Trees[i].GetComponent<Renderer>().material = GreenTrees;
        }
        for (int i = 0; i < Wood.Length; i++)
        {
            Wood[i].GetComponent<Renderer>().material = GreenWood;
        }
        for (int i = 0; i < ParkingArea.Length; i++)
        {
            ParkingArea[i].GetComponent<Renderer>().material = GreenParkingArea;
        }
        for (int i = 0; i < RoadEnd.Length; i++)
        {
            RoadEnd[i].GetComponent<Renderer>().material = GreenRoadEnd;
        }
        for (int i = 0; i < Rocks.Length; i++)
        {
            Rocks[i].GetComponent<Renderer>().material = GreenRocks;
        }
        for (int i = 0; i < Homes.Length; i++)
        {
            Homes[i].GetComponent<Renderer>().material = GreenHomes;
        }
    }

    /// <summary>
    /// Mirrors GreenEnviorment group by group. A group added to one method needs the matching loop
    /// in the other, or it keeps its old look after a switch.
    /// </summary>
    private void SnowEnviorment()
    {
        for (int i = 0; i < Road.Length; i++)
        {
            Road[i].GetComponent<Renderer>().material = SnowRoad;
        }
        for (int i = 0; i < Ground.Length; i++)
        {
            Ground[i].GetComponent<Renderer>().material = SnowGround;
        }
        for (int i = 0; i < Trees.Length; i++)
        {
            Trees[i].GetComponent<Renderer>().material = SnowTrees;
        }
        for (int i = 0; i < Wood.Length; i++)
        {
            Wood[i].GetComponent<Renderer>().material = SnowWood;
        }
        for (int i = 0; i < ParkingArea.Length; i++)
        {
            ParkingArea[i].GetComponent<Renderer>().material = SnowParkingArea;
        }
        for (int i = 0; i < RoadEnd.Length; i++)
        {
            RoadEnd[i].GetComponent<Renderer>().material = SnowRoadEnd;
        }
        for (int i = 0; i < Rocks.Length; i++)
        {
            Rocks[i].GetComponent<Renderer>().material = SnowRocks;
        }
        for (int i = 0; i < Homes.Length; i++)
        {
            Homes[i].GetComponent<Renderer>().material = SnowHomes;
        }
    }
}
