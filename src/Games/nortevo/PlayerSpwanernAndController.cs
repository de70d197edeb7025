/*
 * Owns the current player: it instantiates the PlayerRocket prefab into CurrentPlayer, destroys
 * it, and starts the direction-change coroutine on the player. MoveDirection names the two facings
 * that the player, obstacle and background code read.
 */
using Games.nortevo;
using UnityEngine;

public enum MoveDirection
{
    Right,
    Left
}

namespace Games.nortevo
{
    public class PlayerSpwanernAndController : MonoBehaviour
    {
        public static PlayerSpwanernAndController Instance;

        public Player CurrentPlayer;

        Coroutine PlayerMovement;

        public GameObject PlayerRocket;

        private void Awake()
        {
            Instance = this;
        }

        public void SpwanPlayer()
        {
            CurrentPlayer = Instantiate(PlayerRocket).GetComponent<Player>();
        }

        public void DestroyPlayer()
        {
            Destroy(CurrentPlayer.gameObject);
        }

        public void ChangeDirections()
        {
            // The coroutine runs on the Player itself, so it ends if the player object is
            // destroyed.
            CurrentPlayer.StartCoroutine(CurrentPlayer.ChangePlayerPosition());
        }


    }

}
