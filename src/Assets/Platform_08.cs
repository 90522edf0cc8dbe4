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
            while (this.transform.localPosition.z>((double) 10.09084f) * -1){
                float z2;
                z2 = Mathf.Lerp(this.transform.localPosition.z, 10.091f * -1, ((float) UnityEngine.Time.deltaTime) * this.smoothTime);
                Vector3 localPosition2;
                localPosition2 = this.transform.localPosition;
                float z3;
                localPosition2.z = z3 = z2;
                Vector3 localPosition3;
                this.transform.localPosition = localPosition3 = localPosition2;
                this.smoothTime = this.smoothTime + UnityEngine.Time.deltaTime;
                yield return new UnityEngine.WaitForFixedUpdate();
            }
            yield return new UnityEngine.WaitForSeconds(((float) 2));
            this.smoothTime = 0.01f;
            while (this.transform.localPosition.z<((double) 0.0647428f) * -1){
                float z6;
                z6 = Mathf.Lerp(this.transform.localPosition.z, 0.0645f * -1, ((float) UnityEngine.Time.deltaTime) * this.smoothTime);
                Vector3 localPosition6;
                localPosition6 = this.transform.localPosition;
                float z7;
                localPosition6.z = z7 = z6;
                Vector3 localPosition7;
                this.transform.localPosition = localPosition7 = localPosition6;
                this.smoothTime = this.smoothTime + UnityEngine.Time.deltaTime;
                yield return new UnityEngine.WaitForFixedUpdate();
            }
            yield return new UnityEngine.WaitForSeconds(((float) 2));
            this.smoothTime = 0.01f;
        }
}

public IEnumerator Main(){
yield return StartCoroutine("move_platform");
}
}
