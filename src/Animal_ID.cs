/*
 * Holds a single inspector-set integer id on its GameObject.
 */
using UnityEngine;

public class Animal_ID : MonoBehaviour
{
    public int id;
}
