// Stand-in for the car physics package (RCC): the controller component that each car carries, which
// the game only switches off, and the settings asset that holds the steering choice. Nothing drives.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
}

public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();

    public bool useAccelerometerForSteering;
}
