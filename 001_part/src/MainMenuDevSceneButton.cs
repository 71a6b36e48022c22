/*
 * Deactivates its own game object once this component first starts, hiding it.
 */
using UnityEngine;

public class MainMenuDevSceneButton : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(false);
    }
}
