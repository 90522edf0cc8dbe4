/*
 * Moves this object's local z back and forth forever between about -10.091 and -0.0645, pausing
 * two seconds at each end. Both legs ease with Mathf.Lerp, using a fraction that grows with
 * smoothTime every physics step. The fraction resets to its slow start of 0.01 after each pause.
 */
using UnityEngine;
using System.Collections;

using System;
using Boo.Lang.Runtime;

[Serializable]
public class Platform_08 : MonoBehaviour{

	private float smoothTime;
	public Platform_08(){
		this.smoothTime = 0.01f;	}
	public IEnumerator move_platform (){
        while (true){
            while (this.transform.localPosition.z>10.09084f * -1){
                float z;
                // After 50 steps with a deltaTime of 0.02, smoothTime is about 1.01, so each step
                // then covers about 2% of the remaining gap. The target of -10.091 is just past
                // the loop bound, which lets the loop end.
                z = Mathf.Lerp(this.transform.localPosition.z, 10.091f * -1, UnityEngine.Time.deltaTime * this.smoothTime);
                Vector3 localPosition;
                localPosition = this.transform.localPosition;
                localPosition.z = z;
                this.transform.localPosition = localPosition;
                this.smoothTime = this.smoothTime + UnityEngine.Time.deltaTime;
                yield return new UnityEngine.WaitForFixedUpdate();
            }
            yield return new UnityEngine.WaitForSeconds(2);
            this.smoothTime = 0.01f;
            while (this.transform.localPosition.z<0.0647428f * -1){
                float z;
                z = Mathf.Lerp(this.transform.localPosition.z, 0.0645f * -1, UnityEngine.Time.deltaTime * this.smoothTime);
                Vector3 localPosition;
                localPosition = this.transform.localPosition;
                localPosition.z = z;
                this.transform.localPosition = localPosition;
                this.smoothTime = this.smoothTime + UnityEngine.Time.deltaTime;
                yield return new UnityEngine.WaitForFixedUpdate();
            }
            yield return new UnityEngine.WaitForSeconds(2);
            this.smoothTime = 0.01f;
        }
}

public IEnumerator Main(){
// This starts move_platform by its name string. That coroutine loops forever, so Main never
// resumes.
yield return StartCoroutine("move_platform");
}
}
