/*
 * Each frame, turns a steering wheel model about its local Y axis from the car controller's steer
 * input. The full turn shrinks as speed rises, and a random wobble scaled by speed is added. The
 * turn is applied on top of the rest rotation captured in Start.
 */
using UnityEngine;

public class SteeringWheelRotation : MonoBehaviour
{
    float angleChangeTimer;
    float steerwheelOffset;
    float currentSteerAngle;
    float speed;
    float timer;
    float oldAngle;
    float newAngle;
    public float steerWheelAngle;
    public Transform steerWheel;
    public RCC_CarControllerV3 player;
    Quaternion rot;
    public Rigidbody RB;
    public float lowestSpeedAtSteer = 45f;
    public float steerWheelRotateFactor = 1f;
    public float lowSpeedSteerAngle = 32f;
    public float highSpeedSteerAngle = 1f;
    public bool controlled = true;
    void Start()
    {
        rot = steerWheel.transform.localRotation;
    }

    void Update()
    {
        if (controlled)
        {
            SteerWheelControl();
        }
    }
    void SteerWheelControl()
    {
        speed = RB.velocity.magnitude * 3.6f;
        if (angleChangeTimer < 0)        //  Angle Calculating time for Ai
        {
            steerwheelOffset = Random.Range(-0.4f, 0.4f) * speed;
            angleChangeTimer += Random.Range(0.2f, 1f);
        }
        // speed holds km/h, so dividing by 3.6 gives m/s again; e.g. at 22.5 m/s with the default
        // 45 the factor is 0.5 and the angle lerps to 16.5.
        float speedFactor = speed / 3.6f / lowestSpeedAtSteer;
        currentSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
        float steer = Input.GetAxis("Horizontal");

        steer = player.steerInput;

        currentSteerAngle *= steer;
        timer += Time.deltaTime * steerWheelRotateFactor; //  Steering Wheel Rotation Increasing with the time set here.
        // The target is ten times the steer angle plus the wobble offset, approached from last
        // frame's angle as timer grows.
        newAngle = Mathf.Lerp(oldAngle, currentSteerAngle * 10 + steerwheelOffset, timer);
        steerWheelAngle = newAngle;
        steerWheel.transform.localRotation = rot * Quaternion.Euler(new Vector3(0f, steerWheelAngle, 0f));
        oldAngle = steerWheelAngle;
        if (oldAngle == newAngle)
        {
            timer = 0;
        }

        angleChangeTimer -= Time.deltaTime; // Timer to calculate angle of Ai to go
    }
}
