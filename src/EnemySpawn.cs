using UnityEngine;

/// <summary>
/// Puts the ghost at a random "StatueSpawn" point; all of it is StatueSpawn's.
/// </summary>
public class EnemySpawn : StatueSpawn {
}
