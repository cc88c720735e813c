/*
 * Runs the school-run sequence. Start walks the boy and girl to the car. OnCarEnter hides them and
 * shows their seated poses and a guiding arrow on the player car. OnSchoolTriggerEnter, called
 * from CarTrigger, places them at school and walks them to schoolTarget.
 */
using UnityEngine;

public class DriveToSchool : MonoBehaviour
{
    public Transform carTarget;
    public GameObject boy;
    public GameObject girl;
    public GameObject carPosesParent;
    public Transform girlSchoolPosition;
    public Transform boySchoolPosition;

    public Transform schoolTarget;
    public Transform arrowTarget;
    public Transform arrow;
    bool startPointing;
    bool playerInCar;
    // Use this for initialization
    void Start()
    {
        boy.GetComponent<NPCTarget>().StartMoving(carTarget);
        girl.GetComponent<NPCTarget>().StartMoving(carTarget);
    }

    // Update is called once per frame
    void Update()
    {
        if (startPointing)
        {
            Quaternion _LookRotation = Quaternion.LookRotation(arrowTarget.position - arrow.position);
            // Slerp with a factor of deltaTime times 10 turns the arrow smoothly toward
            // arrowTarget instead of snapping; at 60 fps each frame closes about a sixth of the
            // remaining angle.
            arrow.rotation = Quaternion.Slerp(arrow.rotation, _LookRotation, Time.deltaTime * 10f);
        }
    }

    public void OnCarEnter()
    {
        // playerInCar makes the objective advance only on the first entry.
        if (playerInCar)
            return;
        playerInCar = true;
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        // Parenting the poses and the arrow to the player car makes them move with it.
        carPosesParent.transform.parent = SingletonForScripts<References>.Instance.playerCar.transform;
        carPosesParent.SetActive(true);
        boy.SetActive(false);
        girl.SetActive(false);
        arrow.gameObject.SetActive(true);
        arrow.parent = SingletonForScripts<References>.Instance.playerCar.transform;
        startPointing = true;
    }

    public void OnSchoolTriggerEnter()
    {
        carPosesParent.SetActive(false);
        boy.transform.position = boySchoolPosition.position;
        boy.transform.eulerAngles = boySchoolPosition.eulerAngles;
        girl.transform.position = girlSchoolPosition.position;
        girl.transform.eulerAngles = girlSchoolPosition.eulerAngles;
        boy.SetActive(true);
        girl.SetActive(true);
        boy.GetComponent<NPCTarget>().StartMoving(schoolTarget);
        girl.GetComponent<NPCTarget>().StartMoving(schoolTarget);
        arrow.gameObject.SetActive(false);
    }
}
