/*
 * Controls the rocket: holding the pointer thrusts it toward one screen edge, and releasing it
 * glides the rocket back to its home edge. Start places spawn points 0.9 units inside each screen
 * edge and puts the rocket at the right one, facing Left. Update clamps x and maps a press to the
 * MovePlayer coroutine and a release to an iTween named "playerbackmove"; a press stops that
 * tween. Collisions cost a life, and trigger entries score once per obstacle through
 * IsCollidableWithPLayer. ChangePlayerPosition flies the rocket off-screen, flips it and lands it
 * at the left spawn point, with input blocked throughout.
 */
using Games.nortevo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Games.nortevo
{

    public class Player : MonoBehaviour
    {
        public GameObject Rocket;
        public GameObject Flame;
        /// <summary>
        /// Life counts spare lives: with Life 3, the first three hits each remove one, and the
        /// fourth hit, at 0, calls GameOver.
        /// </summary>
        public int Life;
        public float PlayerSpeed;
        public MoveDirection PlayerDirecttion;

        public Vector3 RightSpwanposition;
        public Vector3 LeftSpwanPosition;


        /// <summary>
        /// ChangePlayerPosition sets this false, which turns off both the x clamp and press
        /// handling so the tweens can move the rocket off-screen.
        /// </summary>
        public bool CanTakeInput;

        Vector3 MoveToDirection;
        Coroutine playerMovement;



        private void Start()
        {
            // Converts the right screen edge at mid-height to a world point 10 units in front of
            // the camera; Screen.height / 2 uses integer division.
            RightSpwanposition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2, 10));

            RightSpwanposition = new Vector3(RightSpwanposition.x - 0.9f, RightSpwanposition.y, RightSpwanposition.z);

            LeftSpwanPosition = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height / 2, 10));


            LeftSpwanPosition = new Vector3(LeftSpwanPosition.x + 0.9f, LeftSpwanPosition.y, LeftSpwanPosition.z);

            PlayerDirecttion = MoveDirection.Left;
            transform.position = RightSpwanposition;
            CanTakeInput = true;
        }


        private void Update()
        {
            // Keeps x 0.8 units inside each screen edge, which is 0.1 units wider than the spawn
            // inset, so the home points always lie inside the allowed range.
            if (CanTakeInput)
                transform.position = new Vector3(Mathf.Clamp(transform.position.x,
                    (Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x) + .8f,
                    (Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x) - .8f),
                transform.position.y, transform.position.z);

            // Presses over a UI element, as reported for pointer id 0, are ignored so that button
            // taps do not thrust the rocket.
            if (Input.GetMouseButtonDown(0) && EventSystem.current.IsPointerOverGameObject(0) == false && CanTakeInput == true)
            {
                // Stops the glide back so the tween does not fight the thrust coroutine.
                iTween.StopByName(gameObject, "playerbackmove");
                playerMovement = StartCoroutine(MovePlayer());
            }
            else if (Input.GetMouseButtonUp(0) && CanTakeInput == true)
            {
                // playerMovement is still null if no press was ever accepted.
                if (playerMovement != null)
                    StopCoroutine(playerMovement);
                PlayerBackToPosition();
            }
        }


        /// <summary>
        /// The rocket moves away from its home edge at PlayerSpeed units per second until Update
        /// stops the coroutine on release.
        /// </summary>
        public IEnumerator MovePlayer()
        {
            Flame.SetActive(true);
            if (PlayerDirecttion == MoveDirection.Left)
            {
                MoveToDirection = Vector3.left;
            }
            else if (PlayerDirecttion == MoveDirection.Right)
            {
                MoveToDirection = Vector3.right;
            }
            else
            {
                Debug.Log("Galat Ghanta");
            }
            while (true)
            {
                gameObject.transform.Translate(MoveToDirection * PlayerSpeed * Time.deltaTime, Space.World);

                yield return null;
            }
        }

        /// <summary>
        /// The glide back uses 1.18 times PlayerSpeed; for example, a speed of 5 gives 5.9 units
        /// per second at a constant rate.
        /// </summary>
        public void PlayerBackToPosition()
        {
            Flame.SetActive(false);
            if (PlayerDirecttion == MoveDirection.Left)
            {
                iTween.MoveTo(gameObject, iTween.Hash("name", "playerbackmove", "position", RightSpwanposition,
                    "speed", PlayerSpeed * 1.18f, "easetype", iTween.EaseType.linear,
                    "looptype", iTween.LoopType.none));


            }
            else if (PlayerDirecttion == MoveDirection.Right)
            {
                iTween.MoveTo(gameObject, iTween.Hash("name", "playerbackmove", "position",
                    LeftSpwanPosition, "speed", PlayerSpeed * 1.18f, "easetype",
                    iTween.EaseType.linear, "looptype", iTween.LoopType.none));

            }
            else
            {
                Debug.Log("Galat Ghanta");
            }


        }

        /// <summary>
        /// Above zero, a hit removes a life, starts the blink and updates the life icons; at
        /// exactly zero, the hit ends the game.
        /// </summary>
        public void PlayerLifeLose()
        {
            if (Life > 0)
            {
                Life--;
                StartCoroutine(PlayerBlink());
                ViewInGame.Instance.UpdateLifesUI();
            }
            else if (Life == 0)
            {
                GameManager.Instance.GameOver();
            }
        }


        /// <summary>
        /// Any collider not tagged "ObstacleDestroyer" is treated as a child of an obstacle whose
        /// parent carries Obstacle; clearing the flag stops that obstacle from also scoring through
        /// the trigger.
        /// </summary>
        private void OnCollisionEnter2D(Collision2D Other)
        {
            if (Other.gameObject.tag != "ObstacleDestroyer")
            {
                Other.gameObject.transform.parent.gameObject.GetComponent<Obstacle>().IsCollidableWithPLayer = false;
                PlayerLifeLose();
                SoundManager.Instance.PlayClip(SoundManager.Instance.GameOver);
            }
        }

        private void OnTriggerEnter2D(Collider2D Other)
        {

            // The collider that entered must carry Obstacle. The first entry scores and clears the
            // flag, so re-entering the same obstacle scores nothing.
            if (Other.GetComponent<Obstacle>().IsCollidableWithPLayer == true)
            {
                ScoreManager.Instance.UpdateScore();
                Other.GetComponent<Obstacle>().IsCollidableWithPLayer = false;
                SoundManager.Instance.PlayClip(SoundManager.Instance.Scored);
            }
        }

        /// <summary>
        /// Turns off the collider while the sprites flash: each pass takes 0.2 s, and since the
        /// time check happens only at the top of the loop, the blink can run slightly past 2
        /// seconds.
        /// </summary>
        IEnumerator PlayerBlink()
        {
            gameObject.GetComponent<Collider2D>().enabled = false;
            float CurrentTime = Time.time;
            while (Time.time - CurrentTime < 2)
            {
                Rocket.GetComponent<SpriteRenderer>().enabled = false;
                Flame.GetComponent<SpriteRenderer>().enabled = false;
                yield return new WaitForSeconds(0.1f);

                Rocket.GetComponent<SpriteRenderer>().enabled = true;
                Flame.GetComponent<SpriteRenderer>().enabled = true;
                yield return new WaitForSeconds(0.1f);
            }

            gameObject.GetComponent<Collider2D>().enabled = true;
        }

        /// <summary>
        /// Sets the facing to Right at once, tweens x to -30 at speed 10, rotates the rocket 180
        /// degrees about z, tweens it to LeftSpwanPosition with an overshooting ease, and then
        /// restores input.
        /// </summary>
        public IEnumerator ChangePlayerPosition()
        {
            if (playerMovement != null)
                StopCoroutine(playerMovement);
            PlayerDirecttion = MoveDirection.Right;
            CanTakeInput = false;
            iTween.MoveTo(gameObject, iTween.Hash("x", -30, "speed", 10, "easetype",
                iTween.EaseType.linear, "looptype", iTween.LoopType.none));
            // Waits until x has reached or passed -30; the Approximately check covers a tween that
            // stops just short of -30.
            while (transform.position.x > -30 && !Mathf.Approximately(transform.position.x, -30))
            {

                yield return null;
            }

            transform.rotation = Quaternion.Euler(0, 0, 180);

            iTween.MoveTo(gameObject, iTween.Hash("position", LeftSpwanPosition, "speed", 10, "easetype",
                iTween.EaseType.easeInOutBack, "looptype", iTween.LoopType.none));

            // The tween can end a rounding off the target x value, so near enough counts as there.
            while (!Mathf.Approximately(transform.position.x, LeftSpwanPosition.x))
            {
                yield return null;
            }

            CanTakeInput = true;
        }
    }
}
