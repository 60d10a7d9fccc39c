/*
 * Chase camera for the player car. Start activates the car at the saved CarSelected index, or
 * falls back to any RCCCarControllerV2 in the scene, and passes it to RCCCamManager if present.
 * Update smooths a tilt from sideways velocity and widens field of view with speed. LateUpdate
 * then places the camera behind the car with damped yaw and height, looks at it and applies the
 * tilt as roll.
 */
using UnityEngine;

/// <summary>
/// RCC Chase camera.
/// </summary>
public class RCCCarCamera : MonoBehaviour
{

    public Transform playerCar;
    private Rigidbody playerRigid;
    private Camera cam;

    public float distance = 6.0f;
    public float height = 2.0f;
    public float heightOffset = 0.75f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public float minimumFOV = 50.0f;
    public float maximumFOV = 70.0f;
    public float maximumTilt = 15.0f;

    private float defaultHeight;
    private float tiltAngle;

    public GameObject[] cars;

    private void Start()
    {
        for (int i = 0; i < cars.Length; i++)
        {
            // Only the car matching the saved index is activated and targeted; if none matches,
            // playerCar keeps its Inspector value.
            if (i == PlayerPrefs.GetInt("CarSelected"))
            {
                Debug.Log(i + " iiiiiiii");
                cars[i].SetActive(true);
                playerCar = cars[i].transform;
            }
        }

        if (!playerCar)
        {

            if (FindObjectOfType<RCCCarControllerV2>())
            {
                playerCar = FindObjectOfType<RCCCarControllerV2>().transform;
            }
            else
            {


                // With no car found the camera stays idle, since Update and LateUpdate return
                // early while playerCar is null.
                return;
            }
        }

        playerRigid = playerCar.GetComponent<Rigidbody>();
        cam = GetComponent<Camera>();

        if (GetComponent<RCCCamManager>())
        {
            GetComponent<RCCCamManager>().target = playerCar;

        }

    }

    public void ChangeTarget(Transform tar)
    {
        playerCar = tar;
    }

    void Update()
    {
        if (!playerCar)
        {
            return;
        }

        // Refreshes the cached rigidbody after ChangeTarget switches to another car.
        if (playerRigid != playerCar.GetComponent<Rigidbody>())
            playerRigid = playerCar.GetComponent<Rigidbody>();

        // Sideways velocity in the car's local space is negated, clamped to ±35 and eased into
        // tiltAngle at rate 2 per second.
        tiltAngle = Mathf.Lerp(tiltAngle, Mathf.Clamp(-playerCar.InverseTransformDirection(playerRigid.velocity).x, -35f, 35f), Time.deltaTime * 2f);

        if (!cam)
            cam = GetComponent<Camera>();

        // Lerp clamps t to 0..1, so with defaults 25 units/s gives t 0.5 and FOV 60, and 50
        // units/s or more gives 70.
        cam.fieldOfView = Mathf.Lerp(minimumFOV, maximumFOV, playerRigid.velocity.magnitude * 3.0f / 150.0f);

    }

    void LateUpdate()
    {
        if (!playerCar || !playerRigid)
        {
            return;
        }


        float directionMul = playerRigid.transform.InverseTransformDirection(playerRigid.velocity).z * 3f;

        float wantedRotationAngle = playerCar.eulerAngles.y;
        float wantedHeight = playerCar.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // directionMul is local forward speed times 3, so below -2 means reversing faster than
        // about 0.67 units/s; the camera then swings round to face the car's front.
        if (directionMul < -2f) wantedRotationAngle = playerCar.eulerAngles.y + 180f;

        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Starts at the car, steps back distance along the damped yaw, then replaces Y with the
        // damped height.
        transform.position = playerCar.position;
        transform.position -= currentRotation * Vector3.forward * distance;
        transform.position = new Vector3 (transform.position.x, currentHeight + defaultHeight, transform.position.z);

        transform.LookAt (new Vector3 (playerCar.position.x, playerCar.position.y + heightOffset, playerCar.position.z));

        // Keeps the look-at pitch and yaw but limits roll from tiltAngle to ±10 degrees.
        transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, Mathf.Clamp (tiltAngle, -10f, 10f));
    }
}
