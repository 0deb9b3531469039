/*
 * instance is null until Start runs, and the last object started replaces it.
 */
using UnityEngine;

public class FyberManager : MonoBehaviour
{
    public static FyberManager instance;

    void Start()
    {
        instance = this;
    }
}
