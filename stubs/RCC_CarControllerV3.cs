// Stand-in for the car controller package's RCC_CarControllerV3: no driving physics. It reads the
// steering input and resets the car. Not the package's code: written from the game's calls.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float steerInput;

    void Update()
    {
        steerInput = Input.GetAxis("Horizontal");
    }

    // Puts the car upright on its heading, a little higher, with its Rigidbody stopped.
    public void forceResetCar()
    {
        transform.position = transform.position + Vector3.up;
        transform.rotation = Quaternion.Euler(new Vector3(0f, transform.rotation.eulerAngles.y, 0f));
        GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
}
