/*
 * Moves the player in FixedUpdate along this object's forward and right from the Vertical and
 * Horizontal axes. Speed is fixed and does not depend on how far an axis is pushed. Each step's
 * displacement is published in the static CurrentVelocity. LateUpdate then keeps the model upright
 * and writes it to the position computed in Move.
 */
using UnityEngine;
using UnityEngine.AI;

public class Movement : MonoBehaviour
{
    [SerializeField, Header("LocalPlayerLinking")]
    private Transform _tr;



    [SerializeField]
    private Transform _playerModel;
    [SerializeField]
    private Rigidbody _rigid;

    [SerializeField, Header("Movement related vars")]

    private float _movementSpeed;
    [SerializeField]
    private float _moveDampAmount;
    private float _currDamp;
    private float PlayerRadius;


    bool CanMove = true;

    /// <summary>
    /// Displacement of the latest physics step, or zero without input. It is static, so every
    /// instance writes the same value.
    /// </summary>
    public static Vector3 CurrentVelocity = Vector3.zero;

    private Vector3 _UpdatePos;

    // Use this for initialization
    void Awake()
    {
        if (_tr == null)
        {
            //get reference if not set
            _tr = GetComponent<Transform>();
        }
        // With CanMove false, FixedUpdate returns before Move, so input is ignored.
        if (_tr == null)
        {
            //can't move, breaks
            CanMove = false;
        }
    }

    void Start()
    {
        // Seeding from the model's position stops LateUpdate from snapping it to the origin before
        // the first move.
        _UpdatePos = _playerModel.position;

        PlayerRadius = _playerModel.GetComponent<CapsuleCollider>().radius;
    }

    void FixedUpdate()
    {
        if (!CanMove) { return; }
       

        Move();
    }

    void LateUpdate()
    {
        KeepChildRot();
        // This runs every frame, but _UpdatePos changes only on steps with input, so the model
        // holds still otherwise.
        _playerModel.position = _UpdatePos;
    }

    void Move()
    {
        //Get movement vector from input
        Vector3 moveDirec = GetMovementFromInputs();
        // This is set before the zero check, so CurrentVelocity drops to zero as soon as input
        // stops. Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
        CurrentVelocity = moveDirec * Time.deltaTime;

        if (moveDirec == Vector3.zero) { return; }
   
        //translate along this vector
        _tr.Translate(moveDirec * Time.deltaTime, Space.World);
        // The model gets half the mover's height. For example, a mover at y 2 puts the model at y
        // 1.
        _UpdatePos = new Vector3 (_tr.position.x, _tr.position.y * 0.5f, _tr.position.z);
    }
   
    void KeepChildRot()
    {
        // Dropping the x and z angles keeps only yaw, so the model never tilts.
        Vector3 childEulerAngs = _playerModel.rotation.eulerAngles;
        childEulerAngs.x = 0f;
        childEulerAngs.z = 0f;

        _playerModel.rotation = Quaternion.Euler(childEulerAngs);
    }

    Vector3 GetMovementFromInputs()
    {
        Vector3 result = Vector3.zero;

        float vAxis = Input.GetAxis("Vertical");
        float hAxis = Input.GetAxis("Horizontal");

        // Each axis has a 0.2 dead zone. For example, vAxis 0.15 adds nothing.
        if (Mathf.Abs(vAxis) > 0.2f)
        {
            result += transform.forward.normalized * vAxis;
        }

        if (Mathf.Abs(hAxis) > 0.2f)
        {
            result += transform.right.normalized * hAxis;
        }

        result.y = 0;
        // Normalizing makes diagonal input as fast as straight input. With v 1 and h 1, the length
        // is 1 rather than 1.41 before it is scaled by _movementSpeed.
        result = result.normalized;

        if(result == Vector3.zero)
        {
            return Vector3.zero;
        }

        result *= _movementSpeed;


        return result;
    }
}
