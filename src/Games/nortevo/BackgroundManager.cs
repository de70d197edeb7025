/*
 * Scrolls the mountain backdrop by shifting its material's texture offset every frame from a
 * coroutine, with the direction chosen from the current player's facing. GameManager starts the
 * scroll through ChangeBackgroundParalaxing at game start and after a direction change, and stops
 * it with StopBackgrounMove before resetting the offset. The static movebackground event holds the
 * chosen coroutine method, and each switch removes the handler for the other direction before
 * adding the current one. Start must have run before any of these calls, because it fills
 * Mountainmat.
 */
using Games.nortevo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Games.nortevo
{
    public class BackgroundManager : MonoBehaviour
    {
        public delegate IEnumerator Backgroundparalax();

        public static BackgroundManager Instance;
        public GameObject Mountain;
        public MeshRenderer Mountainmat;

        public static event Backgroundparalax movebackground;

        Coroutine BackCoroutine;


        private void Awake()
        {
            Instance = this;
        }

        // Start is called before the first frame update
        void Start()
        {
            Mountainmat = Mountain.GetComponent<MeshRenderer>();
        }

        public IEnumerator StartParalaxingRight()
        {
            Vector2 Offsetmover = new Vector2(0.05f, 0);
            while (true)
            {
                // The offset falls by 0.05 per second, so one full repeat of the texture (an
                // offset change of 1) takes 20 seconds whatever the frame rate.
                Mountainmat.material.mainTextureOffset -= Offsetmover * Time.deltaTime;
                yield return null;
            }
        }
        public IEnumerator StartParalaxingLeft()
        {
            Vector2 Offsetmover = new Vector2(0.05f, 0);
            while (true)
            {
                Mountainmat.material.mainTextureOffset += Offsetmover * Time.deltaTime;
                yield return null;
            }
        }
        /// <summary>
        /// A player facing Left selects StartParalaxingRight, where the offset decreases, and a
        /// player facing Right selects StartParalaxingLeft, where the offset increases.
        /// </summary>
        public void ChangeBackgroundParalaxing()
        {
            if (PlayerSpwanernAndController.Instance.CurrentPlayer.PlayerDirecttion == MoveDirection.Left)
            {
                if (movebackground != null)
                {
                    movebackground -= StartParalaxingLeft;
                }

                movebackground += StartParalaxingRight;
            }
            else if (PlayerSpwanernAndController.Instance.CurrentPlayer.PlayerDirecttion == MoveDirection.Right)
            {
                if (movebackground != null)
                {
                    movebackground -= StartParalaxingRight;
                }

                movebackground += StartParalaxingLeft;
            }

            // Invoke runs every handler on the event and returns only the last handler's
            // enumerator, and only that one is started as a coroutine; BackCoroutine keeps its
            // handle for StopBackgrounMove.
            BackCoroutine = StartCoroutine(movebackground.Invoke());
        }
        /// <summary>
        /// Stops only the coroutine started by the most recent ChangeBackgroundParalaxing call.
        /// </summary>
        public void StopBackgrounMove()
        {
            StopCoroutine(BackCoroutine);
        }
        /// <summary>
        /// Puts the texture back at offset zero so the next round starts from the same view.
        /// </summary>
        public void OffsetToZero()
        {
            Mountainmat.material.mainTextureOffset = Vector2.zero;
      
        }


    }
}
