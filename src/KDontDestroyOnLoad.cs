/*
 * Keeps its GameObject alive across scene loads once Start has run.
 */
using UnityEngine;

public class KDontDestroyOnLoad : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
    void Update()
    {

    }
}
