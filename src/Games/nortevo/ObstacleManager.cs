/*
 * Spawns random obstacle prefabs at one screen edge and slides them toward the other edge, using
 * two endless coroutines that GameManager starts and stops. Both coroutines read the current
 * player's direction only once, when they begin, so a direction change has to restart them.
 * ActiveObstacles is the shared list between them: InstantiateObstacles adds to it, MoveObstacles
 * moves every entry each frame, and DestroyOne and ClearObstacles remove entries.
 */
using Games.nortevo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Games.nortevo
{
    public class ObstacleManager : MonoBehaviour
    {


        public static ObstacleManager Instance;

        public Transform LeftSpwanPoint;
        public Transform RightSpwanPoint;

        public List<Transform> ObstaclesList = new List<Transform>();
        List<Transform> ActiveObstacles = new List<Transform>();

        public Vector3 Obstacleposition;

        public float ObstacleSpeed;
        public float MinSpwanTime;
        public float MaxSpwanTime;

        /// <summary>
        /// TimeToSpwan is the wait before the next spawn. It starts at 0 and SpwanTimeResetToZero
        /// sets it back to 0, so the first spawn of a round happens on the coroutine's first frame;
        /// after a direction change the wait keeps the last rolled value.
        /// </summary>
        float TimeToSpwan;
        float CurrentTime;

        Vector3 MovementDirection;



        private void Awake()
        {
            Instance = this;
        }

        public IEnumerator InstantiateObstacles()
        {
            if (PlayerSpwanernAndController.Instance.CurrentPlayer.PlayerDirecttion == MoveDirection.Left)
            {
                Obstacleposition = LeftSpwanPoint.position;
            }
            else if (PlayerSpwanernAndController.Instance.CurrentPlayer.PlayerDirecttion == MoveDirection.Right)
            {
                Obstacleposition = RightSpwanPoint.position;
            }

            // Example: if the roll gives 2.4 s, the next obstacle appears 2.4 s after the previous
            // one; Random.Range with float arguments can return either end of the
            // MinSpwanTime..MaxSpwanTime range.
            CurrentTime = Time.time;
            while (true)
            {
                if (TimeToSpwan <= Time.time - CurrentTime)
                {
                    // The integer Random.Range excludes its upper bound, so X runs from 0 to
                    // Count-1; an empty ObstaclesList makes the indexing below throw.
                    int X = Random.Range(0, ObstaclesList.Count);

                    Transform NewObstacle = Instantiate(ObstaclesList[X], Obstacleposition, Quaternion.identity);
                    NewObstacle.SetParent(this.transform);


                    ActiveObstacles.Add(NewObstacle);

                    CurrentTime = Time.time;
                    TimeToSpwan = Random.Range(MinSpwanTime, MaxSpwanTime);

                }


                yield return null;

            }


        }

        public IEnumerator MoveObstacles()
        {
            // A player facing Left gets obstacles from the left spawn point moving right, and a
            // player facing Right gets obstacles from the right spawn point moving left.
            if (PlayerSpwanernAndController.Instance.CurrentPlayer.PlayerDirecttion == MoveDirection.Left)
            {
                MovementDirection = Vector3.right;
            }
            else if (PlayerSpwanernAndController.Instance.CurrentPlayer.PlayerDirecttion == MoveDirection.Right)
            {
                MovementDirection = Vector3.left;
            }


            while (true)
            {
                foreach (var item in ActiveObstacles)
                {
                    // Each obstacle moves ObstacleSpeed units per second in world space, so its
                    // parent transform does not affect the motion.
                    item.Translate(MovementDirection * Time.deltaTime * ObstacleSpeed, Space.World);
                }



                yield return null;
            }
        }

        /// <summary>
        /// Destroy takes effect at the end of the frame, but the list is cleared at once, so
        /// MoveObstacles stops touching these transforms immediately.
        /// </summary>
        public void ClearObstacles()
        {
            foreach (var item in ActiveObstacles)
            {
                Destroy(item.gameObject);
            }

            ActiveObstacles.Clear();
        }

        public void SpwanTimeResetToZero()
        {
            TimeToSpwan = 0;
        }
    
        /// <summary>
        /// Removing a transform that is not in the list does nothing, and the object is destroyed
        /// either way.
        /// </summary>
        public void DestroyOne(GameObject Obstacle)
        {
            ActiveObstacles.Remove(Obstacle.transform);

            Destroy(Obstacle);
        }

    }
}
