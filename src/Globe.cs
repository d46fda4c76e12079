using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it has no effect.
/// </summary>
public class Globe : MonoBehaviour
{
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
