/*
 * Pulses this renderer's emission between black and yellow. PingPong on time rises from 0 to 1 and
 * back, so each cycle takes two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class indicator : MonoBehaviour {

	void Start(){
	}
	void Update () {
		Renderer rend = GetComponent<Renderer>();
		Material mat = rend.material;
		
		float emission = Mathf.PingPong (Time.time, 1.0f);
		Color baseColor = Color.yellow;
		
		Color finalColor = baseColor * Mathf.LinearToGammaSpace (emission);
		
		mat.SetColor ("_EmissionColor", finalColor);
	}
}
