/*
 * After any collision and a wait of delay seconds, each frame eases objectToMove's position and
 * rotation toward targetObj.
 */
using UnityEngine;
using System.Collections;

public class AngleRotateTrigger : MonoBehaviour {
    public float delay;
    public GameObject objectToMove;
    public Transform targetObj;//ターゲットになるオブジェクト
    public float duration = 1.0f;
    private float t;

    private float speed = 0.6f;

    private bool canRotate;

    void Update()
    {
        if (this.canRotate)
        {
            // The fraction is duration times deltaTime: with duration 1 at 60 fps, about one
            // sixtieth of the remaining gap closes per frame.
            objectToMove.transform.position = Vector3.Lerp(objectToMove.transform.position, targetObj.transform.position, duration * Time.deltaTime);
            objectToMove.transform.rotation = Quaternion.Slerp(objectToMove.transform.rotation, targetObj.transform.rotation, duration * Time.deltaTime);
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Repeated collisions start extra coroutines, which only set the same flag again.
        StartCoroutine("delaytoRotate");
    }

    IEnumerator delaytoRotate()
    {
        yield return new WaitForSeconds(delay);
        this.canRotate = true;
    }


}
