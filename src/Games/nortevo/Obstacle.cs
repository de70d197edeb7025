/*
 * Defines the obstacle kinds and the component placed on each obstacle. A Dual obstacle bobs up
 * and down between -Movementpoint and +Movementpoint after a random delay. IsCollidableWithPLayer
 * is set true in Start, and Player clears it once the obstacle has scored or hit.
 */
using Games.nortevo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum ObstacleType
{
    Lower,
    Upper,
    Dual,
    DualCrossMove
}

namespace Games.nortevo
{
    public class Obstacle : MonoBehaviour
    {
        public ObstacleType _ObstacleType;

        public float Movementpoint;
        public float MoveSpeed;


        public bool IsCollidableWithPLayer;

        // Start is called before the first frame update
        void Start()
        {
            if (_ObstacleType == ObstacleType.Dual)
                StartCoroutine(MoveDualObstacle());
            IsCollidableWithPLayer = true;
        }

        IEnumerator MoveDualObstacle()
        {
            // The random 0–2 second delay sets Dual obstacles out of step with each other.
            yield return new WaitForSeconds(Random.Range(0f, 2f));

            float CurrentTime = Time.time;
            float MinPosition = -Movementpoint;

            while (true)
            {
                // The y position is overwritten and x and z are kept. Example: with Movementpoint
                // 2 and MoveSpeed 1, the range length is 4, so y starts at -2, reaches +2 after 4
                // s, and is back at -2 after 8 s; PingPong is symmetric, so the negative elapsed
                // time still works.
                transform.position = new Vector3(transform.position.x,
                    Mathf.PingPong((CurrentTime - Time.time) * MoveSpeed, Movementpoint - MinPosition) + MinPosition,
                    transform.position.z);


                yield return null;
            }

        }

    }

}
