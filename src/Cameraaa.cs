/*
 * An empty behaviour on the main camera, enabled at the finish.
 */
using UnityEngine;

public class Cameraaa : MonoBehaviour
{
}
