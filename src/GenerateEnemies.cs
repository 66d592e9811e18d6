/*
 * Spawns enemy prefabs by type on request and numbers each spawned enemy with a running counter
 * that also sets its navigation avoidance priority.
 */
using UnityEngine;

public class GenerateEnemies : MonoBehaviour
{
	public GameObject[] dummyEnemy;
	public Transform[] generateDestinations;
	
	int enemyCounter=0;
	int hardEnemyCount=0;
	
	void Start (){	}
	void Update (){	}

	public void GenerateEnemyAt(int whichEnemy,int moveTowards){		
		GameObject enemy;
		switch(whichEnemy){
			case 1: enemy = Instantiate(dummyEnemy[0],transform.position,Quaternion.identity) as GameObject;	break;
			case 2: enemy = Instantiate(dummyEnemy[1],transform.position,Quaternion.identity) as GameObject;	break;
			// Type 3 uses the spawn points in turn, wrapping to the first after the last. The
			// other types spawn at this object's position.
			case 3: enemy = Instantiate(dummyEnemy[2],generateDestinations[hardEnemyCount].position,Quaternion.identity) as GameObject;
					hardEnemyCount++;
					if(hardEnemyCount>=generateDestinations.Length) hardEnemyCount=0;
					break;
			case 4: enemy = Instantiate(dummyEnemy[0],transform.position,Quaternion.identity) as GameObject;	break;
			// Unknown types spawn the first prefab and are stored as strength 1.
			default: enemy = Instantiate(dummyEnemy[0],transform.position,Quaternion.identity) as GameObject;	whichEnemy=1;	break;
		}
		
		enemy.GetComponent<ActivityEnemy>().EnemyNumber = enemyCounter;
		enemy.GetComponent<NavMeshAgent>().avoidancePriority = enemyCounter;
		enemy.GetComponent<ActivityEnemy>().enemyStrength = whichEnemy;
		enemy.GetComponent<ActivityEnemy>().TargetDestinationCount = moveTowards;
		
		enemy.SetActive(true);
		enemyCounter++;
	}
}
