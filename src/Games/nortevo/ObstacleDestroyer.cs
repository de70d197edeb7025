/*
 * A trigger zone that passes any collider tagged "Obstacle" to ObstacleManager.DestroyOne, which
 * drops the obstacle from the moving list and destroys it.
 */
using Games.nortevo;
using UnityEngine;

namespace Games.nortevo
{
    public class ObstacleDestroyer : MonoBehaviour
    {
        private void OnTriggerEnter2D(Collider2D Other)
        {
            if (Other.gameObject.CompareTag("Obstacle"))
            {
                ObstacleManager.Instance.DestroyOne(Other.gameObject);
            }
        }
    }

}
