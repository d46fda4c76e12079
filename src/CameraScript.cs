/*
 * Keeps the camera 2 units below the player's local y, but moves it only when the player reaches a
 * new lowest point. The camera therefore follows descent and ignores upward movement, with x and z
 * unchanged.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    private float speed;
    public GameObject player;
    private float cameraPosition;
    void Start()
    {
        cameraPosition = player.transform.localPosition.y;
        transform.position = new Vector3(transform.position.x, player.transform.localPosition.y-2, transform.position.z);
    }
    void Update()
    {
        if (cameraPosition > player.transform.localPosition.y)
        {
            transform.position = new Vector3(transform.position.x, player.transform.localPosition.y-2, transform.position.z);
            cameraPosition = player.transform.localPosition.y;
        }
    }
}
