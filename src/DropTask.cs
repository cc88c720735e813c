/*
 * Places a carried object at DropPosition when Drop is called: it reparents and aligns the object,
 * then runs the reaction for whichever task or drop target it finds. A BBQTask reaction and a
 * paint-bucket tweak run on their own. The other reactions form one chain where the first match
 * wins, running from scene-wide task checks to components on DropPosition to this object's name,
 * with quest completion as the fallback. isDroped makes each object drop once.
 */
using UnityEngine;

public class DropTask : MonoBehaviour
{
    bool isDroped;

    public bool dropaschild;
    public bool onPlaceDrop;
    public Transform DropPosition;

    // Use this for initialization
    void Start()
    {
        isDroped = false;
    }

    public void Drop()
    {
        if (isDroped == false)
        {
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.PickupButton, false);
            // SetParent keeps the world pose by default, so the object stays where it was until
            // one of the placements below moves it.
            transform.SetParent(null);
            transform.SetParent(DropPosition);

            if (onPlaceDrop)
            {
                // onPlaceDrop keeps x and z and only moves the object to the drop point's height.
                transform.position = new Vector3(transform.position.x, DropPosition.position.y, transform.position.z);
            }
            else
            {
                if (dropaschild)
                {
                    // dropaschild puts the object exactly on the drop point.
                    transform.localPosition = Vector3.zero;
                }
                else
                {
                    // Otherwise DropPosition's own local offset from its parent is reused as the
                    // offset under DropPosition.
                    transform.localPosition = DropPosition.localPosition;
                }
            }
            transform.localEulerAngles = Vector3.zero;
            isDroped = true;
            gameObject.transform.tag = "Untagged";

            // The BBQ reaction sits outside the chain below, so it can run alongside one of those
            // branches; it snaps the object onto the drop point and readies the BBQ use button.
            if (FindObjectOfType<BBQTask>())
            {
                transform.position = DropPosition.position;
                transform.localEulerAngles = DropPosition.localEulerAngles;
                FindObjectOfType<BBQTask>().HaveMeat = true;
                FindObjectOfType<BBQTask>().tc.enabled = true;
                FindObjectOfType<BBQTask>().ShowUseButton();
            }
            if(gameObject.name == "PaintBucketGreen")
            {
                DropPosition.GetComponent<BoxCollider>().enabled = false;
            }
            // From here the first matching branch wins; a FindPetFood anywhere in the scene takes
            // every drop, and each later branch runs only when all earlier ones fail.
            if (FindObjectOfType<FindPetFood>())
            {
                transform.position = DropPosition.position;
                transform.localEulerAngles = DropPosition.localEulerAngles;
                FindObjectOfType<FindPetFood>().HaveMeat = true;
                FindObjectOfType<FindPetFood>().tc.enabled = true;
                FindObjectOfType<FindPetFood>().ShowUseButton();
            }
            else if (FindObjectOfType<WashTask>())
            {
                transform.position = DropPosition.position;
                transform.localEulerAngles = DropPosition.localEulerAngles;
                FindObjectOfType<WashTask>().hasCloths = true;
                SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, true);
                // The clothes are removed two seconds after landing.
                Destroy(gameObject, 2f);
            }
            else if (FindObjectOfType<DropPlantTask>())
            {
                transform.position = DropPosition.position;
                transform.localEulerAngles = Vector3.zero;
                FindObjectOfType<DropPlantTask>().Droped();
            }
            else if (DropPosition.parent.GetComponent<CookingTask>())
            {
                // The CookingTask is looked up on the drop point's parent, and PanPlaced there
                // enables cooking.
                transform.position = DropPosition.position;
                transform.localEulerAngles = Vector3.zero;
                DropPosition.parent.GetComponent<CookingTask>().PanPlaced();
            }

            else if (FindObjectOfType<SocksTask>())
            {
                SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Thanks Honey!");
                Invoke("EndTask" , 2f);
            }

            else if (FindObjectOfType<DustbinTask>())
            {
                FindObjectOfType<DustbinTask>().throwPaperBall();
                // The paper ball is counted first and then destroyed at once.
                Destroy(gameObject);
            }

            else if (DropPosition.GetComponent<ChipsPlace>() && DropPosition.GetComponent<ChipsPlace>().check == false)
            {
                // Once ChipsPlace.check is set, further drops there fall through to the later
                // branches.
                DropPosition.GetComponent<ChipsPlace>().PlaceChips();

            }else if (DropPosition.GetComponent<BagBookBallDrop>())
            {
                DropPosition.GetComponent<BagBookBallDrop>().PlaceObject();
            }else if (DropPosition.GetComponent<MakeTableTask>())
            {
                DropPosition.GetComponent<MakeTableTask>().PlaceSpoonFork();
            }else if (DropPosition.GetComponent<MakeDesertTask>())
            {
                DropPosition.GetComponent<MakeDesertTask>().addFruitInBowl();
            }
            else if (DropPosition.GetComponent<ServeDesert>())
            {
                DropPosition.GetComponent<ServeDesert>().DesertServed();
            }
            else if (FindObjectOfType<BabyBehavior>() && gameObject.name != "Baby")
            {
                // Any item not named Baby starts the baby behaviour, and this DropTask component
                // is then disabled.
                FindObjectOfType<BabyBehavior>().StartBehavior();
                gameObject.GetComponent<DropTask>().enabled = false;
            }
            else if (FindObjectOfType<BabyBehavior>() && gameObject.name == "Baby")
            {
                // The baby gets a fixed local pose under the drop point before the quest task
                // completes.
                transform.localPosition = new Vector3(0.192f, -0.37f, 0f);
                transform.localEulerAngles = new Vector3(0, 270f, 0);
                FindObjectOfType<QuestSystem>().TaskComplete();
            }
            else if (gameObject.name == "TeddySitting")
            {
                // TeddySitting also gets a fixed local pose and completes the task.
                transform.localPosition = new Vector3(-0.02300309f, 0.02399105f, 0.09499984f);
                transform.localEulerAngles = new Vector3(64.79866f, 291.8709f, 118.6323f);
                FindObjectOfType<QuestSystem>().TaskComplete();
            }
            else if (FindObjectOfType<StainTask>())
            {
                FindObjectOfType<StainTask>().Wash();
                // The stained item is destroyed two seconds after Wash is called.
                Destroy(gameObject, 2f);
            }
            else if (FindObjectOfType<PaintBrushBehavior>())
            {
                FindObjectOfType<PaintBrushBehavior>().StartBehavior();
            }
            else if (gameObject.name.Contains("Deco"))
            {
                // Decorations go in order: each placed Deco switches off its glow through
                // DropPlaceTargets on the Positions object, takes a fixed pose and enables the
                // next one's collider, so Deco1 unlocks Deco2 and so on up to Deco6. The objective
                // advances after Deco3 and Deco5, and Deco6 locks the player and ends the task two
                // seconds later.
                GameObject.Find("Positions").GetComponent<DropPlaceTargets>().ActivateGlow(gameObject.name, false);

                if (gameObject.name == "Deco1")
                {
                    transform.localPosition = new Vector3(-0.6f, 0.65f, -0.35f);
                    transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
                    GameObject.Find("Deco2").GetComponent<BoxCollider>().enabled = true;
                }
                else if (gameObject.name == "Deco2")
                {
                    transform.localPosition = new Vector3(0.05f, 0.6f, 0f);
                    transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
                    GameObject.Find("Deco3").GetComponent<BoxCollider>().enabled = true;
                }
                else if (gameObject.name == "Deco3")
                {
                    transform.localPosition = new Vector3(-0.45f, 1f, -0.3f);
                    transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
                    SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
                    GameObject.Find("Deco4").GetComponent<BoxCollider>().enabled = true;
                }
                else if (gameObject.name == "Deco4")
                {
                    transform.localPosition = new Vector3(0.5f, -0.5f, 0.25f);
                    transform.localEulerAngles = Vector3.zero;
                    GameObject.Find("Deco5").GetComponent<BoxCollider>().enabled = true;
                }
                else if (gameObject.name == "Deco5")
                {
                    transform.localPosition = new Vector3(0.2f, -0.5f, 0.3f);
                    transform.localEulerAngles = new Vector3(0f, 90f, 0f);
                    SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
                    GameObject.Find("Deco6").GetComponent<BoxCollider>().enabled = true;
                }
                else if (gameObject.name == "Deco6")
                {
                    transform.localPosition = new Vector3(-0.45f, 0.6f, -0.3f);
                    transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
                    GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
                    Invoke("EndTask", 2f);
                }
            }
            else { FindObjectOfType<QuestSystem>().TaskComplete(); }
        }
    }
 
    /// <summary>
    /// Ends the delayed SocksTask and Deco6 reactions by freeing the player and completing the
    /// quest task.
    /// </summary>
    void EndTask() {
        SingletonForScripts<References>.Instance.player.GetComponent<PlayerController>().isBusy = false;
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
