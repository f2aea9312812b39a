using UnityEngine;

/*
 * The pony: jumps on a tap, falls, scores on the clouds and dies on a dark cloud or below the screen
 */
public class BirdController : MonoBehaviour {

	// Vertical speed of the pony
	public static float moves = 0f;

	// True after a restart until the next game starts: the pony waits on the menu
	public static bool restarted = false;

	public float jumpSpeed = 5f;
	public float gravity = 10f;
	public float bottom = -5f;

	void Update()
	{
		// The pony stays still until the game starts and after it is over
		if (restarted || !GameController.GameStarted || GameController.GameOver)
		{
			return;
		}

		// A tap on the screen makes it jump
		if (Input.GetMouseButtonDown(0))
		{
			moves = jumpSpeed;
		}
		moves -= gravity * Time.deltaTime;
		transform.Translate(0f, moves * Time.deltaTime, 0f);

		// Fell below the screen
		if (transform.position.y < bottom)
		{
			Die();
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// A dark cloud kills, any other cloud scores one
		if (other.tag == "Dead")
		{
			Die();
		}
		else if (other.tag == "Pipe")
		{
			GameController.Scores++;
		}
	}

	void Die()
	{
		if (!GameController.GameOver)
		{
			GameObject.Find("_GameController").GetComponent<GameController>().EndGame();
		}
	}
}
