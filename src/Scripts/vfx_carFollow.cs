using UnityEngine;

[System.Serializable]
public class carFollow : MonoBehaviour
{
    public static Transform myTarget;

    public float targetHeight = 0;
	public float distance  = 3.5f;
	public float height      =  1.4f;
	public float heightDamping  = 6;
	public float rotationDamping = 6;
	public float turnFromInput         = 25;

    public void LateUpdate()
    {
        float wantedRotationAngle = 0;

        if (myTarget)
        {
            if (!myTarget.rigidbody.IsSleeping())
                wantedRotationAngle = Quaternion.LookRotation(myTarget.rigidbody.velocity).eulerAngles.y;

            wantedRotationAngle += Input.GetAxisRaw("Horizontal") * turnFromInput;

            float wantedHeight = myTarget.position.y + height;
            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
            currentRotationAngle += Input.GetAxisRaw("camPAN") * 15;
            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            Vector3 pos = myTarget.position;
            pos.y += targetHeight;
            pos -= currentRotation * Vector3.forward * distance;
            transform.position = Vector3.Lerp(transform.position, pos, 6 * Time.deltaTime);

            // Set the height of the camera
            Vector3 camPos = transform.position;
            camPos.y = currentHeight;
            transform.position = camPos;

            // Always look at the target
            transform.LookAt(myTarget);
        }
    }
    public void Main() { }
}
