using UnityEngine;

public class ids : MonoBehaviour
{
    // The game's Android package id, for its store page.
    public const string PACKAGE_NAME = "com.gamesgraphicsandmedia.carrace";
}
