using UnityEngine;

/// <summary>
/// Moves the target up and down through the bow's line.
/// </summary>
public class MoveTarget : MonoBehaviour
{
    public float speed = 2;
    public float range = 2;

    void Update()
    {
        Vector3 position = transform.position;
        position.y = Mathf.PingPong(Time.time * speed, 2 * range) - range;
        transform.position = position;
    }
}
