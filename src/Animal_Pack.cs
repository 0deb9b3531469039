/*
 * Marks a GameObject with one inspector-set isPack flag.
 */
using UnityEngine;

public class Animal_Pack : MonoBehaviour
{
    public bool isPack;
}
