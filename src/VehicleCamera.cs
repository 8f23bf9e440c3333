/*
 * An empty behaviour on the main camera, disabled at the finish.
 */
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
}
