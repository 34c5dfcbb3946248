// Stand-in for the camera-follow script SmoothFollowCSharp: it holds the target that the camera
// follows and prints the name of each new one. Nothing is drawn, so the camera itself does not move.
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour
{
    Transform followed;

    public Transform target
    {
        get => followed;
        set
        {
            if (value != followed)
            {
                Console.WriteLine("camera follows " + value.name);
            }
            followed = value;
        }
    }
}
