using UnityEngine;

public class Pipe : MonoBehaviour {

	// Скорость и направление движения труб
	public float Speed;
	public Vector2 direction;


	// Метод вызываемый каждый кадр
	void Update ()
	{
		// Если игра не завершена 
		if (!GameController.GameOver)
		{
			// Двигаем трубу и уничтожаем ее, когда она ушла за экран
			transform.Translate(direction * Speed * Time.deltaTime);
			// Any object moving below y = -10 is destroyed, so direction must point downward for
			// cleanup to happen.
			if (transform.position.y < -10)
			{
				Destroy(gameObject);
			}
		}
	}
}
