/*
 * Reload restarts the game by loading the scene at build index 0.
 */
using UnityEngine;

[System.Serializable]
public class ReloadLevel : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update()
    {
    }

    public void Reload()
    {
        Application.LoadLevel(0);
    }
}
