// Stand-in for Realistic Car Controller, which can't be had here: the rival's AI driver and the
// waypoints it follows, with no members.
using UnityEngine;

public class RCC_AICarController : MonoBehaviour
{
}

public class RCC_AIWaypointsContainer : MonoBehaviour
{
}
