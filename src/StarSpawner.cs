using UnityEngine;

/*
 * Spawns the level's pickups beside the clouds, runs the bonus time down and completes a level
 */
public class StarSpawner : MonoBehaviour {

	public static int starsCollected = 0;
	public static int lifesCollected = 0;
	public static bool spawnReward = true;

	// Generator of the clouds
	public PipeGenerator pipeGenerator;

	// Pickups: star, life, super star, time; the obstacles and rewards are chosen by number
	public GameObject starPrefab;
	public GameObject lifePrefab;
	public GameObject superStarPrefab;
	public GameObject timePrefab;
	public GameObject[] obstaclePrefabs;
	public GameObject[] rewardPrefabs;

	// Pickups fall in at a random x in [-Spread, Spread], at the height Top
	public float Spread = 1f;
	public float Top = 2.5f;

	// The level's values; each array is in the order star, life, super star, time, reward
	int starsToGather;
	float cloudRespawnTime = 1f;
	int rewardPrefab;
	int lifeBonusQuant;
	int maxTimeBonus;
	int thisLevel;
	int[] maxBetween = new int[5];
	int[] delayMultiply = { 1, 1, 1, 1, 1 };
	float[] prob = new float[5];

	// The current run: spawn steps, turns missed per pickup, time pickups fallen, and whether the
	// level may no longer be completed (true outside a run)
	int step;
	int[] missed = new int[5];
	int timesSpawned;
	bool levelSent = true;

	public void SetValues(int starsToGather, float cloudRespawnTime, float RespawnTimeDead, int obstacle, int rewardPrefab, int lifeBonusQuant, int maxTimeBonus, int maxStarsBetween, int maxlifesBetween, int maxSuperStarsBetween, int maxTimesBetween, int maxRewardsBetween, int starDelayMultiply, int lifeDelayMultiply, int SuperStarDelayMultiply, int timeDelayMultiply, int rewardDelayMultiply, float starProb, float lifeProb, float SuperStarProb, float timeProb, float rewardProb, int thisLevel)
	{
		this.starsToGather = starsToGather;
		this.cloudRespawnTime = cloudRespawnTime;
		this.rewardPrefab = rewardPrefab;
		this.lifeBonusQuant = lifeBonusQuant;
		this.maxTimeBonus = maxTimeBonus;
		this.thisLevel = thisLevel;
		maxBetween = new int[] { maxStarsBetween, maxlifesBetween, maxSuperStarsBetween, maxTimesBetween, maxRewardsBetween };
		delayMultiply = new int[] { starDelayMultiply, lifeDelayMultiply, SuperStarDelayMultiply, timeDelayMultiply, rewardDelayMultiply };
		prob = new float[] { starProb, lifeProb, SuperStarProb, timeProb, rewardProb };

		// The clouds follow the level too
		pipeGenerator.RespawnTime = cloudRespawnTime;
		pipeGenerator.RespawnTimeDead = RespawnTimeDead;
		pipeGenerator.PipePrefabDead = obstaclePrefabs[obstacle];
	}

	// A new run begins
	public void StartSpawnEverything()
	{
		starsCollected = 0;
		lifesCollected = 0;
		GameController.bonusTime = 0;
		spawnReward = true;
		step = 0;
		missed = new int[5];
		timesSpawned = 0;
		levelSent = false;

		pipeGenerator.StartGenerator();
		InvokeRepeating("SpawnStep", cloudRespawnTime, cloudRespawnTime);
	}

	public void StopCloudGenerator()
	{
		pipeGenerator.StopGenerator();
		CancelInvoke("SpawnStep");
		levelSent = true;
	}

	void Update()
	{
		// The bonus time runs down with game time
		if (GameController.bonusTime > 0)
		{
			GameController.bonusTime -= Time.deltaTime;
		}

		// The level's stars gathered on the frontier level open the next one, once a run
		if (!levelSent && starsCollected >= starsToGather && thisLevel == PlayerPrefs.GetInt("levelToOpen", 2))
		{
			GameController.newLevel = true;
			levelSent = true;
		}
	}

	// Each pickup has its turn every delayMultiply steps; it falls with probability prob percent,
	// and surely once maxBetween of its turns have passed without one
	void SpawnStep()
	{
		step++;
		GameObject[] prefabs = { starPrefab, lifePrefab, superStarPrefab, timePrefab, rewardPrefabs[rewardPrefab] };
		bool[] allowed = { true, lifesCollected < lifeBonusQuant, true, timesSpawned < maxTimeBonus, spawnReward };

		for (int k = 0; k < prefabs.Length; k++)
		{
			if (step % delayMultiply[k] != 0 || !allowed[k])
			{
				continue;
			}

			if (missed[k] >= maxBetween[k] || Random.Range(0f, 100f) < prob[k])
			{
				missed[k] = 0;
				if (k == 3)
				{
					timesSpawned++;
				}
				Instantiate(prefabs[k], new Vector3(Random.Range(-Spread, Spread), Top, 0f), Quaternion.identity);
			}
			else
			{
				missed[k]++;
			}
		}
	}
}
