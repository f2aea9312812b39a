using UnityEngine;

/*
 * ( ´･･)ﾉ(._.`)
 */
public class PipeGenerator : MonoBehaviour {

	// Объекты труб
	public GameObject PipePrefab;
	public GameObject PipePrefabDead;

	// Отвечают за частоту высвечивания объектов
	public float RespawnTime = 1f;
	public float RespawnTimeDead = 1f;

	public float Spread = 1f;
	public float SpreadDead = 1f;

	// Начинаем генерировать трубы
	public void StartGenerator()
	{
		// Задаем псевдо рандомному генератору предзаданное значение для того чтобы
		// воспроизвести одинаковый рандом в разных играх
		Random.seed = 156;
		// The first call waits one full interval; calling StartGenerator twice without stopping
		// doubles the spawns.
		InvokeRepeating("GeneratePipe", RespawnTime, RespawnTime);
		InvokeRepeating("GeneratePipeDied", RespawnTimeDead, RespawnTimeDead);
	}

	// Прерываем повторяющийся вызов методов
	public void StopGenerator()
	{	
		CancelInvoke("GeneratePipe");
		CancelInvoke("GeneratePipeDied");
	}

	void GeneratePipe()
	{
		// Float Range is inclusive on both ends: for Spread 1 the x lies in [-1, 1], at a fixed
		// height of 2.5.
		float x = Random.Range(-Spread, Spread);

		Instantiate(PipePrefab, new Vector3(x, 2.5f, 0f), Quaternion.identity);
	}

	void GeneratePipeDied()
	{
		float x = Random.Range(-SpreadDead, SpreadDead);

		Instantiate(PipePrefabDead, new Vector3(x, 2.5f, 0f), Quaternion.identity);
	}

}
