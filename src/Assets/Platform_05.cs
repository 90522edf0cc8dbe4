/*
 * Moves this object along two fixed local paths in turn, forever, pausing one second at each end.
 * The outbound leg heads toward about (0.2507, -0.387, -0.036), and the return leg toward about
 * (-36.35, -0.090, -10.014). All three axes ease with the same growing Lerp fraction. Only x
 * decides when a leg is done, so y and z stop wherever they are when x crosses its bound.
 * smoothTime is reset to 0.01 after each pause.
 */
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
            // Only x is tested here. The x target of 0.2507 lies just past 0.2505111, so the loop
            // ends.
            while (this.transform.localPosition.x<0.2505111f){
                float x;
                x = Mathf.Lerp(this.transform.localPosition.x, 0.2507f, UnityEngine.Time.deltaTime * this.smoothTime);
                Vector3 localPositionX;
                localPositionX = this.transform.localPosition;
                localPositionX.x = x;
                this.transform.localPosition = localPositionX;
                float y;
                // Each axis is read back from the transform after the previous axis was written,
                // so all three writes land in turn within the same step.
                y = Mathf.Lerp(this.transform.localPosition.y, 0.3872718f * -1, UnityEngine.Time.deltaTime * this.smoothTime);
                Vector3 localPositionY;
                localPositionY = this.transform.localPosition;
                localPositionY.y = y;
                this.transform.localPosition = localPositionY;
                float z;
                z = Mathf.Lerp(this.transform.localPosition.z, 0.03567886f * -1, UnityEngine.Time.deltaTime * this.smoothTime);
                Vector3 localPositionZ;
                localPositionZ = this.transform.localPosition;
                localPositionZ.z = z;
                this.transform.localPosition = localPositionZ;
                this.smoothTime = this.smoothTime + UnityEngine.Time.deltaTime;
                yield return new UnityEngine.WaitForFixedUpdate();
            }
            yield return new UnityEngine.WaitForSeconds(1);
            this.smoothTime = 0.01f;
            // On the return leg x decreases, so the test becomes greater-than against -36.34526,
            // just short of the -36.35 target.
            while (this.transform.localPosition.x>36.34526f * -1){
                float x;
                x = Mathf.Lerp(this.transform.localPosition.x, 36.35f * -1, UnityEngine.Time.deltaTime * this.smoothTime);
                Vector3 localPositionX;
                localPositionX = this.transform.localPosition;
                localPositionX.x = x;
                this.transform.localPosition = localPositionX;
                float y;
                y = Mathf.Lerp(this.transform.localPosition.y, 0.09040442f * -1, UnityEngine.Time.deltaTime * this.smoothTime);
                Vector3 localPositionY;
                localPositionY = this.transform.localPosition;
                localPositionY.y = y;
                this.transform.localPosition = localPositionY;
                float z;
                z = Mathf.Lerp(this.transform.localPosition.z, 10.0137f * -1, UnityEngine.Time.deltaTime * this.smoothTime);
                Vector3 localPositionZ;
                localPositionZ = this.transform.localPosition;
                localPositionZ.z = z;
                this.transform.localPosition = localPositionZ;
                // As smoothTime grows, the fraction grows with it. Mathf.Lerp clamps the fraction
                // at 1, and at that point each axis jumps straight to its target.
                this.smoothTime = this.smoothTime + UnityEngine.Time.deltaTime;
                yield return new UnityEngine.WaitForFixedUpdate();
            }
            yield return new UnityEngine.WaitForSeconds(1);
            this.smoothTime = 0.01f;
        }
}

public IEnumerator Main(){
yield return StartCoroutine("move_platform");
}
}
