/*
 * Holds three spec strings set in the Inspector and copies them into three UI texts when
 * setVehicleSpecs is called.
 */
using UnityEngine;

public class VehicleSpecs : MonoBehaviour
{
    [Header("Vehicle Specs")]

    [SerializeField]
    private string maxSpeed;

    [SerializeField]
    private string minEngineTorque;

    [SerializeField]
    private string maxEngineTorque;


    

    

    [Header("Vehicle Specs Texts")]
    [SerializeField]
    private UnityEngine.UI.Text speedText;
    [SerializeField]
    private UnityEngine.UI.Text maxTorqueText;
    [SerializeField]
    private UnityEngine.UI.Text minTorqueText;







    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void setVehicleSpecs()
    {
        speedText.text = maxSpeed;
        // Strings are shown exactly as entered; min torque goes to minTorqueText and max torque to
        // maxTorqueText.
        minTorqueText.text = minEngineTorque;
        maxTorqueText.text = maxEngineTorque;


    }
}
