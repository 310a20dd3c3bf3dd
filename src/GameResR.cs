/*
 * Holds the line effect and projectile prefabs, reached through GamePlayR.gameRes.
 */
using UnityEngine;

public class GameResR : MonoBehaviour {
	public GameObject lineEf;
	public GameObject ProjectilePrefab;
}
