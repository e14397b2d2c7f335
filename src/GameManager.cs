using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [SerializeField]
    private GameObject _enemy;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(EnemySpawnRoutine());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs forever in waves of ten enemies spaced 3 seconds apart, then waits 5 more seconds, so
    /// each wave takes 35 seconds.
    /// </summary>
    IEnumerator EnemySpawnRoutine()
    {
        while (true)
        {
            for (int i = 0; i < 10; i++)
            {
                // Spawns above the view at random x in [-2.5, 2.5] and y in [8, 11], so the
                // enemies fall into sight.
                Instantiate(_enemy, new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(8f, 11f), 0f), Quaternion.identity);
                yield return new WaitForSeconds(3f);
            }

            yield return new WaitForSeconds(5f);
        }
    }
}
