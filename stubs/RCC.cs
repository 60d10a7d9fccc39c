// Stand-ins for the car asset's controller and camera manager: the members the camera uses.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour { }
public class RCCCamManager : MonoBehaviour { public Transform target; }
