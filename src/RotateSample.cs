using UnityEngine;

public class RotateSample : MonoBehaviour {

	//slider for xAngle which is public and is controlled in the inspector
	[Range(0f,1f)]
	public float xAngle = .25f;
	
	//begin the chain -- see Slider in inspector for parameters
	void Start () {
		// pingPong swings by xAngle and back repeatedly, starting after a 0.4s delay.
		iTween.RotateBy(gameObject,iTween.Hash("x",xAngle,"easeType","easeInOutBack","loopType","pingPong","delay",.4));
	}
}
