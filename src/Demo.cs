using UnityEngine;

/// <summary>
/// Empty component: Start and Update do nothing, so attaching it changes nothing.
/// </summary>
public class Demo : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}
}
