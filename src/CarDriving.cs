using UnityEngine;

/// <summary>
/// Shuttles between its start position and mt_endPoint, and pauses while the Player-tagged dog is
/// within 20 units.
/// </summary>
public class CarDriving : MonoBehaviour {

    public Transform mt_endPoint; // assign in the editor
    private Vector3 mv_startPoint;
    private bool mb_moveBack;
    public float mf_carSpeed;   // assign in the editor
    private float _startDist;
    private Transform mg_dogSelected;
    private float distDog;

    // Use this for initialization
    void Start () {
        // Initial position:
        mv_startPoint = transform.position;
        mb_moveBack = false;
        // Cache the current selected dog
        mg_dogSelected = GameObject.FindGameObjectWithTag("Player").gameObject.transform;
    }

    // Update is called once per frame
    void Update () {
        // Calculate the distance between the start and end points
        Vector3 endPoint = mt_endPoint.position;
        // Route length, used to decide when the return trip has reached the start.
        _startDist = Vector3.Distance(mv_startPoint, endPoint);


        // Distance between dog and car 
        distDog = Vector3.Distance(transform.position, mg_dogSelected.position);

        //drive the car if more than specified distance away from the dog
        if (distDog > 20)

        {
            CarDrive();
        }
        
    }

    public void CarDrive()
    {
        // If the car is not at the end point then move towards it
        if (Vector3.Distance(transform.position, mt_endPoint.position) > 5 && mb_moveBack == false)
        {
            // Rotate towards the target 
            Vector3 target = mt_endPoint.position;
            target.y = transform.position.y; //no need for fancy maths since we want to avoid moving down or up
            transform.LookAt(target);
            // Translate is in local space, so after LookAt this moves straight at the target.
            transform.Translate(Vector3.forward * Time.deltaTime * mf_carSpeed);
        }
        // If the car has reached the end point, drive it back towards the start position
        else
        {
            // Once within 5 units of the end, the car stays in return mode until it is at least
            // the route length from the end point.
            mb_moveBack = true;
            if (Vector3.Distance(transform.position, mt_endPoint.position) < _startDist)
            {
                // Rotate towards the target 
                Vector3 target = mv_startPoint;
                target.y = transform.position.y; //no need for fancy maths since we want to avoid moving down or up
                transform.LookAt(target);
                transform.Translate(Vector3.forward * Time.deltaTime * mf_carSpeed);
            }
            else
            {
                // Back near the start, so the next frame heads for the end again.
                mb_moveBack = false;
            }
        }
    }

}
