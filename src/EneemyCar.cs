/*
 * An empty behaviour on the rival car, enabled when racing starts.
 */
using UnityEngine;

public class EneemyCar : MonoBehaviour
{
}
