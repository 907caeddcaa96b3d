/*
 * Keeps this object alive across scene loads; nothing else runs.
 */
using UnityEngine;

public class DeatPoint : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    private void Start()
    {
      

    }

    void Update()
    {
        
    }
}
