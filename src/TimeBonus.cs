using UnityEngine;

//time bonus pick-up in Timed mode; Player adds it to the timer
public class TimeBonus : MonoBehaviour
{
    public float TimeToAdd;
}
