/*
 * Deactivates any object whose collider enters this trigger.
 */
using UnityEngine;

public class BGCollector : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        collision.gameObject.SetActive(false);
    }
}
