/*
 * Holds per-animal speed, police and capacity integers set in the inspector.
 */
using UnityEngine;

public class Animal_Characteristics : MonoBehaviour
{
    public int speed;
    public int police;
    public int capacity;
}
