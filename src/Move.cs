using UnityEngine;

public class Move : MonoBehaviour {
	
	public float moveSpeed = 10.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward*moveSpeed * Time.deltaTime);
	}
}
