using UnityEngine;
using System.Collections;

using System;
using Boo.Lang.Runtime;

[Serializable]
public class Platform_05 : MonoBehaviour{

	private float smoothTime;
	public Platform_05(){
		this.smoothTime = 0.01f;	}
	public IEnumerator move_platform (){
        while (true){
            while (this.transform.localPosition.x<((float) (0.2505111f))){
                float x2;
                x2 = Mathf.Lerp(this.transform.localPosition.x, 0.2507f, ((float) UnityEngine.Time.deltaTime) * this.smoothTime);
                Vector3 localPosition6;
                localPosition6 = this.transform.localPosition;
                float x3;
                localPosition6.x = x3 = x2;
                Vector3 localPosition7;
                this.transform.localPosition = localPosition7 = localPosition6;
                float y2;
                y2 = Mathf.Lerp(this.transform.localPosition.y, 0.3872718f * -1, ((float) UnityEngine.Time.deltaTime) * this.smoothTime);
                Vector3 localPosition8;
                localPosition8 = this.transform.localPosition;
                float y3;
                localPosition8.y = y3 = y2;
                Vector3 localPosition9;
                this.transform.localPosition = localPosition9 = localPosition8;
                float z2;
                z2 = Mathf.Lerp(this.transform.localPosition.z, 0.03567886f * -1, ((float) UnityEngine.Time.deltaTime) * this.smoothTime);
                Vector3 localPosition10;
                localPosition10 = this.transform.localPosition;
                float z3;
                localPosition10.z = z3 = z2;
                Vector3 localPosition11;
                this.transform.localPosition = localPosition11 = localPosition10;
                this.smoothTime = this.smoothTime + UnityEngine.Time.deltaTime;
                yield return new UnityEngine.WaitForFixedUpdate();
            }
            yield return new UnityEngine.WaitForSeconds(((float) 1));
            this.smoothTime = 0.01f;
            while (this.transform.localPosition.x>((float) ((double) 36.34526f) * -1)){
                float x6;
                x6 = Mathf.Lerp(this.transform.localPosition.x, 36.35f * -1, ((float) UnityEngine.Time.deltaTime) * this.smoothTime);
                Vector3 localPosition18;
                localPosition18 = this.transform.localPosition;
                float x7;
                localPosition18.x = x7 = x6;
                Vector3 localPosition19;
                this.transform.localPosition = localPosition19 = localPosition18;
                float y6;
                y6 = Mathf.Lerp(this.transform.localPosition.y, 0.09040442f * -1, ((float) UnityEngine.Time.deltaTime) * this.smoothTime);
                Vector3 localPosition20;
                localPosition20 = this.transform.localPosition;
                float y7;
                localPosition20.y = y7 = y6;
                Vector3 localPosition21;
                this.transform.localPosition = localPosition21 = localPosition20;
                float z6;
                z6 = Mathf.Lerp(this.transform.localPosition.z, 10.0137f * -1, ((float) UnityEngine.Time.deltaTime) * this.smoothTime);
                Vector3 localPosition22;
                localPosition22 = this.transform.localPosition;
                float z7;
                localPosition22.z = z7 = z6;
                Vector3 localPosition23;
                this.transform.localPosition = localPosition23 = localPosition22;
                this.smoothTime = this.smoothTime + UnityEngine.Time.deltaTime;
                yield return new UnityEngine.WaitForFixedUpdate();
            }
            yield return new UnityEngine.WaitForSeconds(((float) 1));
            this.smoothTime = 0.01f;
        }
}

public IEnumerator Main(){
yield return StartCoroutine("move_platform");
}
}
