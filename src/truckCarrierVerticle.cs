/*
 * Runs a lift sequence the first time a wheel named front wheel or rear wheel touches this object.
 * The collision starts delaytoMove, which after two seconds raises the back gate by posToIncrease
 * and sets canMove. From then on, Update waits 60 frames, then translates this object by -0.1 on
 * its local z each frame while its y is at or below targetObj's. Once its y is above, Update
 * lowers the front gate by posToIncrease a single time.
 */
using UnityEngine;
using System.Collections;

public class truckCarrierVerticle : MonoBehaviour
{
    public GameObject backGate;
    public GameObject frontGate;
    bool collidedOnce;
    GameObject targetReference;
    bool canMove;
    int count;
    public GameObject targetObj;
    public float posToIncrease;
    bool frontGateOpen;
	// Use this for initialization
	void Start ()
    {
	
	}

    void OnCollisionEnter(Collision cols)
    {
        if (cols.gameObject.name == "front wheel" || cols.gameObject.name == "rear wheel")
        {
            if (collidedOnce==false)
            {
                StartCoroutine("delaytoMove");
                // Later wheel contacts are ignored, so the sequence starts only once.
                collidedOnce = true;
                targetReference = cols.gameObject;
            }
        }
    }
	// Update is called once per frame
    void Update()
    {
        if(canMove==true)
        {
            count++;
            if (count>=60)
            {
                if (transform.position.y <= targetObj.transform.position.y)
                {
                    transform.Translate(0f, 0f, -0.1f);
                }
                else if (transform.position.y >= targetObj.transform.position.y && frontGateOpen==false)
                {
                    iTween.MoveTo(this.frontGate, iTween.Hash("y", this.frontGate.transform.position.y-posToIncrease, "time", 0.2f, "delay", 0, "easetype", "spring"));
                    frontGateOpen = true;
                }
            }
        }
    }

    IEnumerator delaytoMove()
    {
        yield return new WaitForSeconds(2);
        canMove = true;
        iTween.MoveTo(this.backGate, iTween.Hash("y", this.backGate.transform.position.y+posToIncrease, "time", 0.2f, "delay", 0, "easetype", "spring"));
    }
}
